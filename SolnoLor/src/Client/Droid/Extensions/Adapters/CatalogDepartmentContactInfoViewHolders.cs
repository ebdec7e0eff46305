/*
 * Three RecyclerView holders fill the contact blocks of a catalog department screen: the
 * department's own details, one contact person and one office. Each constructor does all the work
 * once. For every field it checks the value with HasValue, then either writes the text and wires a
 * click on the field's container, or hides the row through Utils.SetBooleanVisibility. Phone and
 * fax clicks run the view model's CallCommand, site clicks run OpenUrlCommand, address clicks run
 * FindOnMapCommand, and email clicks go to the adapter's SendMail. Nothing in these classes
 * rebinds later, so a holder keeps showing the data it was built with, and the TextView properties
 * of hidden rows stay null.
 */
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using SolnoLor.Common.ViewModels.Catalog;
using SolnoLor.Entities.Catalog;
using SolnoLor.Entities.Extensions;
using MvvmCross.Platform;
using MvvmCross.Binding.Droid.ResourceHelpers;
using SolnoLor.Entities.OfflineServices;

namespace SolnoLor.Client.Droid.Extensions.Adapters
{
    /// <summary>
    /// Холдер с верхним заголовком
    /// </summary>
    public class TopHeaderViewHolder : RecyclerView.ViewHolder
    {
		/// <summary>
		/// Директор
		/// </summary>
		public TextView Director { get; set; }

		/// <summary>
		/// Телефон центра обращения
		/// </summary>
        public TextView CallCenterPhone { get; set; }

        /// <summary>
        /// Обертка телефона центра обращения
        /// </summary>
        public View CallCenterPhoneView { get; set; }

        /// <summary>
        /// Сайт
        /// </summary>
        public TextView WebSiteUrl { get; set; }

		/// <summary>
		/// Container of the site row. It receives the click, and it is hidden when there is no
		/// site.
		/// </summary>
		public View WebSiteUrlView { get; set; }

		/// <summary>
		/// Email
		/// </summary>
		public TextView Email { get; set; }

        /// <summary>
        /// Обертка email
        /// </summary>
        public View EmailView { get; set; }

        /// <summary>
        /// График работы
        /// </summary>
        public TextView Schedule { get; set; }

        /// <summary>
        /// Обертка грфика
        /// </summary>
        public View ScheduleView { get; set; }

        /// <summary>
        /// Kept from the constructor; the click handlers reach the commands and the department
        /// details through it when they are clicked.
        /// </summary>
        private CatalogDepartmentContactInfoViewModel _viewModel;
        private CatalogDepartmentContactInfoAdapter _adapter;

        /// <summary>
        /// DepartamentDetails must be non-null here, because every check reads a field from it
        /// directly.
        /// </summary>
        public TopHeaderViewHolder(View itemView, CatalogDepartmentContactInfoViewModel viewModel, CatalogDepartmentContactInfoAdapter adapter) : base(itemView)
        {
            this.ItemView = itemView;
            this._viewModel = viewModel;
            this._adapter = adapter;

            //если есть души в бренном теле, то показываем плитку
            if (_viewModel.DepartamentDetails.Director.HasValue())
            {
                // The director TextView is looked up only when there is a name. Otherwise Director
                // stays null and the whole ViewDirector row is hidden.
                Director = itemView.FindViewById<TextView>(Resource.Id.FacilityItemDirector);
                Director.Text = _viewModel.DepartamentDetails.Director;
            }
            else
                //иначе скрываем иконку
                Utils.SetBooleanVisibility(itemView.FindViewById<View>(Resource.Id.ViewDirector), false);

            // The container is found before the check because both branches use it: one wires the
            // click, and the other hides the container.
            CallCenterPhoneView = itemView.FindViewById<View>(Resource.Id.FacilityItemCallCenterPhoneContainer);
            //если есть данные по телефону обращения
            if (_viewModel.DepartamentDetails.CallCenterPhone.HasValue())
            {
                CallCenterPhone = itemView.FindViewById<TextView>(Resource.Id.FacilityItemCallCenterPhone);
                CallCenterPhone.Text = _viewModel.DepartamentDetails.CallCenterPhone;
                // The number is read from DepartamentDetails when the row is clicked, not from the
                // TextView, and is passed to CallCommand.
                CallCenterPhoneView.Click += delegate { _viewModel.CallCommand.Execute(_viewModel.DepartamentDetails.CallCenterPhone); };
            }
            else
                Utils.SetBooleanVisibility(CallCenterPhoneView, false);

			// As with the phone row, the container serves both branches, taking the click or being
			// hidden.
			WebSiteUrlView = itemView.FindViewById<View>(Resource.Id.FacilityItemWebSiteUrlContainer);
            //если есть данные по сайту
            if (_viewModel.DepartamentDetails.WebSiteUrl.HasValue())
            {
                WebSiteUrl = itemView.FindViewById<TextView>(Resource.Id.FacilityItemWebSiteUrl);
                WebSiteUrl.Text = _viewModel.DepartamentDetails.WebSiteUrl;
                WebSiteUrlView.Click += delegate { _viewModel.OpenUrlCommand.Execute(_viewModel.DepartamentDetails.WebSiteUrl); };
            }
            else
                Utils.SetBooleanVisibility(WebSiteUrlView, false);

			EmailView = itemView.FindViewById<View>(Resource.Id.FacilityItemEmailContainer);
            //если есть данные по email
            if (_viewModel.DepartamentDetails.Email.HasValue())
            {
                Email = itemView.FindViewById<TextView>(Resource.Id.FacilityItemEmail);
                Email.Text = _viewModel.DepartamentDetails.Email;
                // The lambda captures the adapter parameter, which is the same object stored in
                // _adapter.
                EmailView.Click += delegate { adapter.SendMail(_viewModel.DepartamentDetails.Email); };
            }
            else
                Utils.SetBooleanVisibility(EmailView, false);

            //если есть данные по графику работы, то показываем плитку
            if (_viewModel.DepartamentDetails.ScheduleFormatted.HasValue())
            {
                // The schedule has no click action; it is shown as text only.
                Schedule = itemView.FindViewById<TextView>(Resource.Id.FacilityItemSchedule);
                Schedule.Text = _viewModel.DepartamentDetails.ScheduleFormatted;
            }
            else
                //иначе скрываем иконку
                Utils.SetBooleanVisibility(itemView.FindViewById<View>(Resource.Id.ViewSchedule), false);
        }
    }

    /// <summary>
    /// Дата-бинд для контактного лица
    /// </summary>
    public class ContactViewHolder : RecyclerView.ViewHolder
    {
        /// <summary>
        /// Отвественный
        /// </summary>
        public TextView Functionary { get; set; }

		/// <summary>
		/// Телефон
		/// </summary>
        public TextView Phone { get; set; }

		/// <summary>
		/// Обертка для телефона
		/// </summary>
		public View PhoneView { get; set; }

		/// <summary>
		/// Email
		/// </summary>
        public TextView Email { get; set; }

        /// <summary>
        /// Обертка email
        /// </summary>
        public View EmailView { get; set; }

        /// <summary>
        /// График работы
        /// </summary>
        public TextView Schedule { get; set; }

        /// <summary>
        /// Used by the phone click handler to reach CallCommand.
        /// </summary>
        private CatalogDepartmentContactInfoViewModel _viewModel;
        private CatalogDepartmentContactInfoAdapter _adapter;

        /// <summary>
        /// The contact is not stored in a field. The lambdas capture it, so their clicks use this
        /// same object.
        /// </summary>
        public ContactViewHolder(View itemView, Contact contact, CatalogDepartmentContactInfoViewModel viewModel, CatalogDepartmentContactInfoAdapter adapter) : base(itemView)
        {
            this.ItemView = itemView;
            this._viewModel = viewModel;
            this._adapter = adapter;

            //если есть души в бренном теле, то показываем плитку
            if (contact.Functionary.HasValue())
            {
                // Functionary stays null when there is no name, because the ViewContactFunctionary
                // row is hidden instead.
                Functionary = itemView.FindViewById<TextView>(Resource.Id.FacilityItemContactFunctionary);
                Functionary.Text = contact.Functionary;
            }
            else
                //иначе скрываем иконку
                Utils.SetBooleanVisibility(itemView.FindViewById<View>(Resource.Id.ViewContactFunctionary), false);

            // The phone container is needed in both branches, either to take the click or to be
            // hidden.
            PhoneView = itemView.FindViewById<View>(Resource.Id.FacilityItemContactPhoneContainer);
            //если есть данные по телефонам обращения
            if (contact.Phone.HasValue())
            {
                Phone = itemView.FindViewById<TextView>(Resource.Id.FacilityItemContactPhone);
                Phone.Text = contact.Phone;
                // Calls go through the view model's CallCommand with the contact's own number.
                PhoneView.Click += delegate { _viewModel.CallCommand.Execute(contact.Phone); };
            }
            else
                Utils.SetBooleanVisibility(PhoneView, false);

			// The email row is looked up by id inside this holder's itemView, so it reaches only
			// this contact's row.
			EmailView = itemView.FindViewById<View>(Resource.Id.FacilityItemEmailContainer);
            //если есть данные по email
            if (contact.Email.HasValue())
            {
                Email = itemView.FindViewById<TextView>(Resource.Id.FacilityItemEmail);
                Email.Text = contact.Email;
                EmailView.Click += delegate { _adapter.SendMail(contact.Email); };
            }
            else
                Utils.SetBooleanVisibility(EmailView, false);

            //если есть данные по графику работы, то показываем плитку
            if (contact.ScheduleFormatted.HasValue())
            {
                // When the schedule is empty, the ViewSchedule row is hidden rather than this
                // TextView.
                Schedule = itemView.FindViewById<TextView>(Resource.Id.FacilityItemSchedule);
                Schedule.Text = contact.ScheduleFormatted;
            }
            else
                //иначе скрываем иконку
                Utils.SetBooleanVisibility(itemView.FindViewById<View>(Resource.Id.ViewSchedule), false);
        }
    }

    /// <summary>
    /// Холдер для офиса
    /// </summary>
    public class OfficeViewHolder : RecyclerView.ViewHolder
    {
		/// <summary>
		/// Адрес
		/// </summary>
		public TextView Address { get; set; }

		/// <summary>
		/// Обертка для адреса
		/// </summary>
		public View AddressView { get; set; }

		/// <summary>
		/// Телефон
		/// </summary>
        public TextView Phone { get; set; }

		/// <summary>
		/// Обертка для телефона
		/// </summary>
		public View PhoneView { get; set; }

		/// <summary>
		/// Факс
		/// </summary>
        public TextView Fax { get; set; }

		/// <summary>
		/// Обертка для факса
		/// </summary>
		public View FaxView { get; set; }

		/// <summary>
		/// Сайт
		/// </summary>
        public TextView Web { get; set; }

		/// <summary>
		/// Обертка для сайта
		/// </summary>
		public View WebView { get; set; }

		/// <summary>
		/// Email
		/// </summary>
		public TextView Email { get; set; }

        /// <summary>
        /// Обертка email
        /// </summary>
        public View EmailView { get; set; }

        /// <summary>
        /// График работы 
        /// </summary>
        public TextView Schedule { get; set; }

        /// <summary>
        /// Used to reach CallCommand, OpenUrlCommand and FindOnMapCommand in the click handlers.
        /// </summary>
        private CatalogDepartmentContactInfoViewModel _viewModel;
        private CatalogDepartmentContactInfoAdapter _adapter;

        /// <summary>
        /// The office must be non-null. Address and Contacts may each be null, and their rows are
        /// then hidden.
        /// </summary>
        public OfficeViewHolder(View itemView, Place office, CatalogDepartmentContactInfoViewModel viewModel, CatalogDepartmentContactInfoAdapter adapter) : base(itemView)
        {
            this.ItemView = itemView;
            this._viewModel = viewModel;
            this._adapter = adapter;

            // The address row needs both a non-null Address and an address string. A tap sends
            // that string to FindOnMapCommand.
            AddressView = itemView.FindViewById<View>(Resource.Id.FacilityItemOfficeAdressContainer);
            //если есть данные по адресу
            if (office.Address != null && office.Address.AddressString.HasValue())
            {
                Address = itemView.FindViewById<TextView>(Resource.Id.FacilityItemOfficeAdress);
                Address.Text = office.Address.AddressString;
                AddressView.Click += delegate { _viewModel.FindOnMapCommand.Execute(office.Address.AddressString); };
            }
            else
                Utils.SetBooleanVisibility(AddressView, false);

			// All four contact containers are found up front; the branches below either wire their
			// clicks or hide them.
			PhoneView = itemView.FindViewById<View>(Resource.Id.FacilityItemContactPhoneContainer);
			FaxView = itemView.FindViewById<View>(Resource.Id.FacilityItemOfficeFaxContainer);
			WebView = itemView.FindViewById<View>(Resource.Id.FacilityItemOfficeWebContainer);
			EmailView = itemView.FindViewById<View>(Resource.Id.FacilityItemEmailContainer);


            // A null Contacts hides phone, fax, site and email together, and each container is
            // looked up again by id on itemView.
            if (office.Contacts != null)
            {
                //если есть данные по телефону
                if (office.Contacts.Phone.HasValue())
                {
                    Phone = itemView.FindViewById<TextView>(Resource.Id.FacilityItemContactPhone);
                    Phone.Text = office.Contacts.Phone;
                    PhoneView.Click += delegate { _viewModel.CallCommand.Execute(office.Contacts.Phone); };
                }
                else
                    Utils.SetBooleanVisibility(PhoneView, false);

                //если есть данные по факсу
                if (office.Contacts.Fax.HasValue())
                {
                    Fax = itemView.FindViewById<TextView>(Resource.Id.FacilityItemOfficeFax);
                    Fax.Text = office.Contacts.Fax;
                    // Fax taps also go to CallCommand, with the fax number as the parameter.
                    FaxView.Click += delegate { _viewModel.CallCommand.Execute(office.Contacts.Fax); };
                }
                else
                    Utils.SetBooleanVisibility(FaxView.FindViewById<View>(Resource.Id.FacilityItemOfficeFaxContainer), false);

                //если есть данные по сайту
                if (office.Contacts.Web.HasValue())
                {
                    Web = itemView.FindViewById<TextView>(Resource.Id.FacilityItemOfficeWeb);
                    Web.Text = office.Contacts.Web;
                    // The site text is passed to OpenUrlCommand when clicked.
                    WebView.Click += delegate { _viewModel.OpenUrlCommand.Execute(office.Contacts.Web); };
                }
                else
                    Utils.SetBooleanVisibility(WebView.FindViewById<View>(Resource.Id.FacilityItemOfficeWebContainer), false);

                //если есть данные по email
                if (office.Contacts.Email.HasValue())
                {
                    Email = itemView.FindViewById<TextView>(Resource.Id.FacilityItemEmail);
                    Email.Text = office.Contacts.Email;
                    EmailView.Click += delegate { _adapter.SendMail(office.Contacts.Email); };
                }
                else
                    Utils.SetBooleanVisibility(EmailView.FindViewById<View>(Resource.Id.FacilityItemEmailContainer), false);
            }
            else
            {
                // These four calls are the same containers stored above in PhoneView, FaxView,
                // WebView and EmailView.
                Utils.SetBooleanVisibility(itemView.FindViewById<View>(Resource.Id.FacilityItemContactPhoneContainer), false);
                Utils.SetBooleanVisibility(itemView.FindViewById<View>(Resource.Id.FacilityItemOfficeFaxContainer), false);
                Utils.SetBooleanVisibility(itemView.FindViewById<View>(Resource.Id.FacilityItemOfficeWebContainer), false);
                Utils.SetBooleanVisibility(itemView.FindViewById<View>(Resource.Id.FacilityItemEmailContainer), false);
            }

            //если есть данные по графику работы, то показываем плитку
            if (office.ScheduleFormatted.HasValue())
            {
                // The schedule belongs to the office, not to Contacts, so it is checked even when
                // Contacts is null.
                Schedule = itemView.FindViewById<TextView>(Resource.Id.FacilityItemSchedule);
                Schedule.Text = office.ScheduleFormatted;
            }
            else
                //иначе скрываем иконку
                Utils.SetBooleanVisibility(itemView.FindViewById<View>(Resource.Id.ViewSchedule), false);
        }
    }
}
