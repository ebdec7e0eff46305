/*
 * Loads the signature verification result for one item and lets the user ask for the signature to
 * be verified again. Init reads the item id and file name from a JSON parameter. On first
 * activation, LoadData fetches the result from the content provider. The command posts a
 * verification request and goes back on success. Both paths return early while IsBusy is set.
 */
using System.Threading.Tasks;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using MvvmCross.Platform.Platform;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.ContentProviders.Face;
using SolnoLor.Entities.KND;

namespace SolnoLor.Common.Business.ViewModels.Knd
{
	public class SignVerifyViewModel : BusyCapableViewModel
	{
		private readonly IKndContentProvider _contentProvider;
		private string _itemId;
		private string _fileName;
		private SignVerifyResult _signVerifyResult;

		public override string PageTitle
		{
			get { return StringResources_Business.Knd_Sign_Verify_Screen_PageTitle; }
		}

		public string Title
		{
			get { return $"{StringResources_Business.Knd_Sign_Verify_Screen_Title} «{_fileName}»"; }
		}

		public bool ShowIndicatorTrigger
		{
			get { return IsBusy; }
		}

		public SignVerifyResult SignVerifyResult
		{
			get { return _signVerifyResult; }
			set
			{
				_signVerifyResult = value;
				
				RaisePropertyChanged(() => SignVerifyResult);
				// IsCheckSignButtonHidden is derived from SignVerifyResult, so bindings need this
				// notification to refresh it.
				RaisePropertyChanged(() => IsCheckSignButtonHidden);
			}
		}

		public bool IsCheckSignButtonHidden
		{
			// The button shows only for a result with Error status; a null result yields true and
			// hides it.
			get { return SignVerifyResult?.Status != SignVerifyStatus.Error; }
		}

		private MvxCommand _signVerifyCommand;

		public MvxCommand SignVerifyCommand
		{
			get
			{
				_signVerifyCommand = _signVerifyCommand ?? (new MvxCommand(OnSignVerifyCommand));
				return _signVerifyCommand;
			}
		}

		public SignVerifyViewModel(IKndContentProvider contentProvider)
		{
			_contentProvider = contentProvider;
		}

		public void Init(Parameter param)
		{
			// Without a parameter, item id and file name stay null, and Title shows empty quotes.
			if (param?.SerializedInfo != null)
			{
				var serializer = Mvx.Resolve<IMvxJsonConverter>();
				var info = serializer.DeserializeObject<SignVerifyFileInfo>(param.SerializedInfo);

				_itemId = info.ItemId;
				_fileName = info.FileName;
			}
		}

		public override async void Activated()
		{
			base.Activated();

			if (!IsDataLoaded)
			{
				await LoadData();
			}
		}

		private async Task LoadData()
		{
			if (IsBusy)
			{
				return;
			}

			ShowIndicator();
			// Clearing the result first hides the button while the request runs.
			SignVerifyResult = null;

			var response = await _contentProvider.GetSignVerifyResult(_itemId);

			if (CheckServiceResponse(response))
			{
				SignVerifyResult = new SignVerifyResult(response.Data);
			}

			HideIndicator();
			// Runs whether or not the response passed CheckServiceResponse.
			DataLoaded();
		}

		private async void OnSignVerifyCommand()
		{
			if (IsBusy)
			{
				return;
			}

			ShowIndicator();

			var response = await _contentProvider.PostSignVerify(_itemId);

			// The indicator is hidden before the check, so a failed response clears it too.
			HideIndicator();

			if (CheckServiceResponse(response))
			{
				DoGoBackCommand();
			}
		}

		public class SignVerifyFileInfo
		{
			public string ItemId { get; set; }
			public string FileName { get; set; }
		}

		public class Parameter
		{
			public string SerializedInfo { get; set; }
		}
	}
}
