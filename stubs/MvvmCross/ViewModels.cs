// Stand-in for MvvmCross (working replacement): view models, property change, navigation requests, bundles and hints.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using MvvmCross.Core.Views;
using MvvmCross.Platform;
using MvvmCross.Platform.Core;

namespace MvvmCross.Core.ViewModels
{
    public interface IMvxBundle
    {
        IDictionary<string, string> Data { get; }
    }

    public class MvxBundle : IMvxBundle
    {
        public MvxBundle()
            : this(new Dictionary<string, string>())
        {
        }

        public MvxBundle(IDictionary<string, string> data)
        {
            Data = data ?? new Dictionary<string, string>();
        }

        public IDictionary<string, string> Data { get; private set; }
    }

    public class MvxViewModelRequest
    {
        public MvxViewModelRequest()
        {
        }

        public MvxViewModelRequest(Type viewModelType)
            : this(viewModelType, null, null)
        {
        }

        public MvxViewModelRequest(Type viewModelType, IMvxBundle parameterBundle, IMvxBundle presentationBundle)
        {
            ViewModelType = viewModelType;
            ParameterValues = parameterBundle?.Data ?? new Dictionary<string, string>();
            PresentationValues = presentationBundle?.Data ?? new Dictionary<string, string>();
        }

        public Type ViewModelType { get; set; }

        public IDictionary<string, string> ParameterValues { get; set; }

        public IDictionary<string, string> PresentationValues { get; set; }

        public static MvxViewModelRequest GetDefaultRequest(Type viewModelType)
        {
            return new MvxViewModelRequest(viewModelType, null, null);
        }
    }

    public class MvxViewModelRequest<TViewModel> : MvxViewModelRequest where TViewModel : IMvxViewModel
    {
        public MvxViewModelRequest(IMvxBundle parameterBundle, IMvxBundle presentationBundle)
            : base(typeof(TViewModel), parameterBundle, presentationBundle)
        {
        }

        public static MvxViewModelRequest GetDefaultRequest()
        {
            return GetDefaultRequest(typeof(TViewModel));
        }
    }

    /// <summary>
    /// A request for a view model that already exists; the loader hands it back as it is.
    /// </summary>
    public class MvxViewModelInstanceRequest : MvxViewModelRequest
    {
        public MvxViewModelInstanceRequest(IMvxViewModel viewModelInstance)
            : base(viewModelInstance.GetType(), null, null)
        {
            ViewModelInstance = viewModelInstance;
        }

        public IMvxViewModel ViewModelInstance { get; set; }
    }

    public abstract class MvxPresentationHint
    {
    }

    public class MvxClosePresentationHint : MvxPresentationHint
    {
        public MvxClosePresentationHint(IMvxViewModel viewModelToClose)
        {
            ViewModelToClose = viewModelToClose;
        }

        public IMvxViewModel ViewModelToClose { get; private set; }
    }

    public interface IMvxViewModel
    {
        void ViewCreated();
        void ViewAppearing();
        void ViewAppeared();
        void ViewDisappearing();
        void ViewDisappeared();
        void ViewDestroy();
        void Init(IMvxBundle parameters);
        void ReloadState(IMvxBundle state);
        void SaveState(IMvxBundle state);
        void Start();
    }

    public interface IMvxNotifyPropertyChanged : INotifyPropertyChanged
    {
        void ShouldAlwaysRaiseInpcOnUserInterfaceThread(bool value);
        void RaisePropertyChanged(string whichProperty);
        void RaiseAllPropertiesChanged();
    }

    public abstract class MvxMainThreadDispatchingObject
    {
        /// <summary>
        /// The registered main thread dispatcher (the view dispatcher is one), else one that runs at once.
        /// </summary>
        protected IMvxMainThreadDispatcher Dispatcher
        {
            get
            {
                IMvxMainThreadDispatcher dispatcher;
                if (Mvx.TryResolve(out dispatcher))
                    return dispatcher;
                IMvxViewDispatcher viewDispatcher;
                if (Mvx.TryResolve(out viewDispatcher))
                    return viewDispatcher;
                return MvxInlineMainThreadDispatcher.Instance;
            }
        }

        protected void InvokeOnMainThread(Action action, bool maskExceptions = true)
        {
            Dispatcher.RequestMainThreadAction(action, maskExceptions);
        }
    }

    public abstract class MvxNotifyPropertyChanged : MvxMainThreadDispatchingObject, IMvxNotifyPropertyChanged
    {
        private bool _shouldAlwaysRaiseInpcOnUserInterfaceThread;

        public event PropertyChangedEventHandler PropertyChanged;

        public void ShouldAlwaysRaiseInpcOnUserInterfaceThread(bool value)
        {
            _shouldAlwaysRaiseInpcOnUserInterfaceThread = value;
        }

        public void RaisePropertyChanged<T>(Expression<Func<T>> property)
        {
            var body = property.Body as MemberExpression
                       ?? (property.Body as UnaryExpression)?.Operand as MemberExpression;
            if (body == null)
                throw new ArgumentException("The expression must name a property", nameof(property));
            RaisePropertyChanged(body.Member.Name);
        }

        public void RaisePropertyChanged([CallerMemberName] string whichProperty = "")
        {
            RaisePropertyChanged(new PropertyChangedEventArgs(whichProperty));
        }

        public void RaiseAllPropertiesChanged()
        {
            RaisePropertyChanged(new PropertyChangedEventArgs(string.Empty));
        }

        public virtual void RaisePropertyChanged(PropertyChangedEventArgs changedArgs)
        {
            if (_shouldAlwaysRaiseInpcOnUserInterfaceThread)
                InvokeOnMainThread(() => PropertyChanged?.Invoke(this, changedArgs));
            else
                PropertyChanged?.Invoke(this, changedArgs);
        }

        protected virtual bool SetProperty<T>(ref T storage, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(storage, value))
                return false;
            storage = value;
            RaisePropertyChanged(propertyName);
            return true;
        }
    }

    /// <summary>
    /// Host hook: the view models requested for showing, and those a view showed (resumed), so a request no view took can be reported.
    /// </summary>
    public static class MvxViewRequests
    {
        private static readonly List<Type> Asked = new List<Type>();
        private static readonly List<Type> Shown = new List<Type>();

        public static void Requested(Type viewModelType)
        {
            lock (Asked)
            {
                if (viewModelType != null)
                    Asked.Add(viewModelType);
            }
        }

        public static void Appeared(Type viewModelType)
        {
            lock (Asked)
            {
                if (viewModelType != null)
                    Shown.Add(viewModelType);
            }
        }

        /// <summary>
        /// The requested view model types that no view showed since the last call, nor shows now; starts anew.
        /// </summary>
        public static List<Type> TakeUnshown(IEnumerable<Type> showingNow)
        {
            lock (Asked)
            {
                Shown.AddRange(showingNow ?? new Type[0]);
                var unshown = new List<Type>();
                foreach (var type in Asked)
                {
                    if (!unshown.Contains(type) && !Shown.Exists(t => t != null && type.IsAssignableFrom(t)))
                        unshown.Add(type);
                }
                Asked.Clear();
                Shown.Clear();
                return unshown;
            }
        }
    }

    public abstract class MvxNavigatingObject : MvxNotifyPropertyChanged
    {
        protected IMvxViewDispatcher ViewDispatcher
        {
            get { return Mvx.Resolve<IMvxViewDispatcher>(); }
        }

        protected bool ShowViewModel<TViewModel>(object parameterValuesObject = null, IMvxBundle presentationBundle = null)
            where TViewModel : IMvxViewModel
        {
            return ShowViewModel(typeof(TViewModel), parameterValuesObject, presentationBundle);
        }

        /// <summary>
        /// The parameters (an object's simple properties, a string dictionary or a bundle) travel as strings.
        /// </summary>
        protected bool ShowViewModel(Type viewModelType, object parameterValuesObject = null, IMvxBundle presentationBundle = null)
        {
            var parameters = new MvxBundle(MvxParameterValues.ToSimplePropertyDictionary(parameterValuesObject));
            return ViewDispatcher.ShowViewModel(new MvxViewModelRequest(viewModelType, parameters, presentationBundle));
        }

        protected bool ChangePresentation(MvxPresentationHint hint)
        {
            return ViewDispatcher.ChangePresentation(hint);
        }

        protected bool Close(IMvxViewModel viewModel)
        {
            return ChangePresentation(new MvxClosePresentationHint(viewModel));
        }
    }

    public abstract class MvxViewModel : MvxNavigatingObject, IMvxViewModel
    {
        public virtual void ViewCreated()
        {
        }

        public virtual void ViewAppearing()
        {
        }

        public virtual void ViewAppeared()
        {
        }

        public virtual void ViewDisappearing()
        {
        }

        public virtual void ViewDisappeared()
        {
        }

        public virtual void ViewDestroy()
        {
        }

        void IMvxViewModel.Init(IMvxBundle parameters)
        {
            InitFromBundle(parameters);
        }

        void IMvxViewModel.ReloadState(IMvxBundle state)
        {
            ReloadFromBundle(state);
        }

        void IMvxViewModel.SaveState(IMvxBundle state)
        {
            SaveStateToBundle(state);
        }

        public virtual void Start()
        {
        }

        protected virtual void InitFromBundle(IMvxBundle parameters)
        {
        }

        protected virtual void ReloadFromBundle(IMvxBundle state)
        {
        }

        protected virtual void SaveStateToBundle(IMvxBundle bundle)
        {
        }
    }

    /// <summary>
    /// An empty subclass in this stub, while the MvvmCross class adds range operations such as
    /// AddRange on top of ObservableCollection.
    /// </summary>
    public class MvxObservableCollection<T> : System.Collections.ObjectModel.ObservableCollection<T>
    {
    }

    public interface IMvxInteraction<T>
    {
        event EventHandler<MvxValueEventArgs<T>> Requested;
    }

    public class MvxInteraction<T> : IMvxInteraction<T>
    {
        public event EventHandler<MvxValueEventArgs<T>> Requested;

        public void Raise(T request)
        {
            Requested?.Invoke(this, new MvxValueEventArgs<T>(request));
        }
    }

    public interface IMvxNavigationSerializer
    {
        MvvmCross.Platform.Platform.IMvxTextSerializer Serializer { get; }
    }

    /// <summary>
    /// Serializes navigation requests with the registered IMvxJsonConverter.
    /// </summary>
    public class MvxNavigationSerializer : IMvxNavigationSerializer
    {
        public MvvmCross.Platform.Platform.IMvxTextSerializer Serializer
        {
            get { return Mvx.Resolve<MvvmCross.Platform.Platform.IMvxJsonConverter>(); }
        }
    }
}
