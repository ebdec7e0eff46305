/*
 * A bindable group of fines keyed by a string, usable both as a list and as an IGrouping so
 * grouped lists can show a header per group. The header text comes from the linked search
 * parameters, Total sums the fine amounts, and IsSelected drives selection of the whole group.
 * Change notifications are raised only from the IsSelected and CanSelect setters; changes to
 * individual fines raise no event here.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Windows.Input;
using MvvmCross.Core.ViewModels;
using SolnoLor.Common.ViewModels.Entities.Informers;
using SolnoLor.Entities.CustomServices;
using SolnoLor.Entities.Extensions;
using System.Linq;

namespace SolnoLor.Common.ViewModels.CustomServices
{
    public class FinesGroup : List<GibddFineDecor>, IGrouping<string, GibddFineDecor>, INotifyPropertyChanged
    {
        private string _key;
        public string Key
        {
            get => _key;
            set => _key = value;
        }
        public double Total
        {
            get
            {
                if (!this.Any())
                    return 0;
                // Sums ViolationSumDouble across every fine, disabled ones included.
                return this.Sum(x => x.ViolationSumDouble);
            }
        }

        public GibddFinesFormParams LinkedParams { get; set; }


        private bool isSelected;
        public bool IsSelected
        {
            get
            {
                // True only when at least one enabled fine exists and every enabled fine is
                // selected; disabled fines are ignored, so a group holding only disabled fines
                // reads false.
                return this.Where(y => !y.IsDisabled)?.Count() > 0 && this.Where(y => !y.IsDisabled).All(x => x.IsSelected);
            }
            // The assigned value is ignored and the setter toggles instead. With two enabled fines
            // and one selected, the getter reads false, so every fine, disabled ones too, becomes
            // selected.
            set
            {
                var s = IsSelected;
                foreach (var item in this)
                {
                    item.IsSelected = !s;
                }
                OnPropertyChanged(() => IsSelected);
            }
        }

        public ICommand SelectGroupCommand { get; set; }

        private bool _canSelect;
        public bool CanSelect
        {
            get { return _canSelect; }
            set
            {
                _canSelect = value;
                OnPropertyChanged(() => CanSelect);
            }
        }

        public string Title
        {
            get
            {
                // Uses the first filled parameter in this order: Passport, CarNumber, StsNumber,
                // VuNumber, Inn; with none filled, or no LinkedParams, it returns a fixed label.
                if (LinkedParams != null)
                {
                    if (LinkedParams.Passport.HasValue())
                        return string.Format("Паспорт: {0}", LinkedParams.Passport);
                    if (LinkedParams.CarNumber.HasValue())
                    {
                        // A car model taken from the first fine that has one wins over the model
                        // in LinkedParams.
                        var carModel = this.FirstOrDefault(x => x.CarModel.HasValue())?.CarModel;
                        if (!carModel.HasValue())
                            carModel = LinkedParams.CarModel;
                        return carModel.HasValue()
                            ? string.Format("{0} (Госномер: {1})", carModel, LinkedParams.CarNumber)
                            : string.Format("Госномер: {0}", LinkedParams.CarNumber);
                    }
                    if (LinkedParams.StsNumber.HasValue())
                        return $"Свидетельство о регистрации: {LinkedParams.StsNumber}";
                    if (LinkedParams.VuNumber.HasValue())
                        return string.Format("ВУ: {0}", LinkedParams.VuNumber);
                    if (LinkedParams.Inn.HasValue())
                        return string.Format("ИНН: {0}", LinkedParams.Inn);
                }
                return "Автомобиль";
            }
        }

        public string EmptyMessage { get; set; }

        public bool IsStsOrNumberIncorrect { get; set; }

        #region INotifyPropertyChanged 

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged<T>(Expression<System.Func<T>> selectorExpression)
        {
            var body = selectorExpression.Body as MemberExpression;
            if (body == null)
            {
                // Only property-access lambdas such as () => CanSelect are accepted.
                throw new System.ArgumentException("The body must be a member expression");
            }
            OnPropertyChanged(body.Member.Name);
        }

        protected void OnPropertyChanged(string name)
        {
            // The handler is copied to a local first, so one removed between the check and the
            // call cannot cause a null invocation.
            var eventHandler = PropertyChanged;
            if (eventHandler != null)
            {
                eventHandler(this, new PropertyChangedEventArgs(name));
            }
        }
        #endregion
    }
}
