using System;
using System.Collections.Generic;
using System.Text;

using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using MvvmCross.Droid.Support.V7.AppCompat;
using MvvmCross.Droid.Support.V7.AppCompat.Widget;
using MvvmCross.Droid.Support.V4;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using Android.Views;
using Android.Support.V4.View;
using MvvmCross.Droid.Shared.Caching;
using MvvmCross.Droid.Shared.Attributes;
using MvvmCross.Droid.Views;
using MvvmCross.Droid.Shared.Fragments;
using Android.Support.V7.App;
using MvvmCross.Droid.Support.V7.AppCompat.EventSource;
using SolnoLor.Business.Droid.Views.Base;
using Android.Content;
using MvvmCross.Core.Views;

namespace SolnoLor.Business.Droid.Navigation
{
	[Register("solnolor.client.droid.navigation.CustomCachingAppCompatActivity")]
	public class CustomCachingAppCompatActivity : MvxCachingFragmentCompatActivity
	{
		/// <summary>
		/// Any exception from the base Close is logged and reported as false, so a failed fragment
		/// transaction does not crash the activity.
		/// </summary>
		public override bool Close(IMvxViewModel viewModel)
		{
			try
			{
				return base.Close(viewModel);
			}
			catch (Exception e)
			{
				Mvx.Trace("CATastrophic failure. Cannot complete fragment transaction.");
			}

			return false;
		}

		protected override async void ShowFragment(string tag, int contentId, Bundle bundle, bool forceAddToBackStack = false, bool forceReplaceFragment = false)
		{
			IMvxCachedFragmentInfo newFragmentInfo;
			FragmentCacheConfiguration.TryGetValue(tag, out newFragmentInfo);

			IMvxCachedFragmentInfo currentFragmentInfo = null;
			Android.Support.V4.App.Fragment fragment = SupportFragmentManager.FindFragmentById(contentId);
			if (fragment != null)
			{
				FragmentCacheConfiguration.TryGetValue(fragment.Tag, out currentFragmentInfo);
			}
			// The tag must be registered in FragmentCacheConfiguration before navigation,
			// otherwise this throws.
			if (newFragmentInfo == null)
			{
				throw new MvvmCross.Platform.Exceptions.MvxException("Could not find tag: {0} in cache, you need to register it first.", tag);
			}

			FragmentReplaceMode replaceMode = FragmentReplaceMode.ReplaceFragmentAndViewModel;
			// forceReplaceFragment skips the check entirely and always replaces both the fragment
			// and its view model.
			if (!forceReplaceFragment)
			{
				replaceMode = ShouldReplaceCurrentFragment(newFragmentInfo, currentFragmentInfo, bundle);
			}
			if(replaceMode == FragmentReplaceMode.NoReplace)
			{
				return;
			}
			var transaction = SupportFragmentManager.BeginTransaction();

			OnBeforeFragmentChanging(newFragmentInfo, transaction);

			newFragmentInfo.ContentId = contentId;
			// A cached fragment is reused only in ReplaceFragment mode: its arguments are cleared
			// and refilled from the new bundle, so no stale keys carry over.
			if (newFragmentInfo.CachedFragment != null && replaceMode == FragmentReplaceMode.ReplaceFragment)
			{
				// reuse the old one
				((newFragmentInfo.CachedFragment as Android.Support.V4.App.Fragment).Arguments).Clear();
				(newFragmentInfo.CachedFragment as Android.Support.V4.App.Fragment).Arguments.PutAll(bundle);
			}
			else
			{
				// instantiate a new one
				newFragmentInfo.CachedFragment = Android.Support.V4.App.Fragment.Instantiate(this, FragmentJavaName(newFragmentInfo.FragmentType), bundle)
													as IMvxFragmentView;

				OnFragmentCreated(newFragmentInfo, transaction);
			}

			if (newFragmentInfo.CachedFragment is IBaseFragment)
			{
				(newFragmentInfo.CachedFragment as IBaseFragment).SetTransitionAnimation(transaction);
			}

			// An IBaseFragment can ask through ReplaceFragment for its view model to be rebuilt
			// even when it is reused.
			bool notifyOrCreateNewFragment = false;
			if (newFragmentInfo.CachedFragment is IBaseFragment)
			{
				notifyOrCreateNewFragment = (newFragmentInfo.CachedFragment as IBaseFragment).ReplaceFragment;
			}

			// special case for DialogFragments
			var dialogFragment = newFragmentInfo.CachedFragment as Android.Support.V4.App.DialogFragment;
			// Dialog fragments are shown straight away and return early, so the open transaction
			// is never committed and no back stack entry is added.
			if (dialogFragment != null)
			{
				dialogFragment.Show(SupportFragmentManager, newFragmentInfo.Tag);
				return;
			}

			// add the new fragment
			if (fragment != null)
			{
				transaction.Remove(fragment)
					.Add(newFragmentInfo.ContentId, (newFragmentInfo.CachedFragment as Android.Support.V4.App.Fragment), newFragmentInfo.Tag);
			}
			else
			{
				transaction.Replace(newFragmentInfo.ContentId, (newFragmentInfo.CachedFragment as Android.Support.V4.App.Fragment), newFragmentInfo.Tag);
			}

			// The cached view model for this fragment's tag is dropped so it cannot be handed back
			// stale.
			if (replaceMode == FragmentReplaceMode.ReplaceFragmentAndViewModel || notifyOrCreateNewFragment)
			{
				Mvx.GetSingleton<IMvxMultipleViewModelCache>()
					.GetAndClear(newFragmentInfo.ViewModelType, GetTagFromFragment(newFragmentInfo.CachedFragment as Android.Support.V4.App.Fragment));

				if (notifyOrCreateNewFragment)
				{
					IMvxViewModelLoader loader;
					// A new view model is loaded from the serialized request in the bundle. With
					// no bundle or no loader, it is set to null. If the request cannot be read,
					// the old one is kept.
					if (bundle != null && Mvx.TryResolve(out loader))
					{
						var mvxViewModelRequest = GetInitialRequest(bundle);
						if (mvxViewModelRequest != null)
						{
							newFragmentInfo.CachedFragment.ViewModel = loader.LoadViewModel(mvxViewModelRequest, null);
						}
					}
					else
					{
						newFragmentInfo.CachedFragment.ViewModel = null;
					}
				}

				Mvx.Trace("Cleared viewmodel cache");
			}

			// The first fragment in an empty container is added to the back stack only when this
			// is forced.
			if ((fragment != null && newFragmentInfo.AddToBackStack) || forceAddToBackStack)
			{
				transaction.AddToBackStack(newFragmentInfo.Tag);
			}

			OnFragmentChanging(newFragmentInfo, transaction);
			try
			{
				// CommitAllowingStateLoss lets navigation happen after state was saved.
				// ExecutePendingTransactions makes the change happen at once, before
				// OnFragmentChanged runs.
				transaction.CommitAllowingStateLoss();
				SupportFragmentManager.ExecutePendingTransactions();
			}
			catch (Exception)
			{
				Mvx.Trace("CATastrophic failure. Cannot complete fragment transaction.");
			}

			OnFragmentChanged(newFragmentInfo);
		}

		/// <summary>
		/// Returns null when the serializer or bundle is missing or when deserialization throws, so
		/// callers must check for null.
		/// </summary>
		public MvxViewModelRequest GetInitialRequest(Bundle bundle)
		{
			try
			{
				var serializer = Mvx.Resolve<IMvxNavigationSerializer>();
				if (serializer != null && bundle != null)
				{
					var requestText = bundle.GetString("__mvxViewModelRequest");
					return serializer.Serializer.DeserializeObject<MvxViewModelRequest>(requestText);
				}
			}
			catch { }

			return null;
		}
	}

}
