// Stand-in for the QFramework library: an architecture that holds systems, models and utilities,
// sends events between them, and BindableProperty, a value that tells its listeners when it
// changes.
using System;
using System.Collections.Generic;

namespace QFramework
{
    public interface IArchitecture
    {
        TSystem GetSystem<TSystem>() where TSystem : class, ISystem;
        TModel GetModel<TModel>() where TModel : class, IModel;
        TUtility GetUtility<TUtility>() where TUtility : class, IUtility;
        void SendEvent<TEvent>() where TEvent : new();
        void RegisterEvent<TEvent>(Action<TEvent> onEvent);
    }

    public interface ISystem
    {
        void Init(IArchitecture architecture);
    }

    public interface IModel
    {
        void Init(IArchitecture architecture);
    }

    public interface IUtility
    {
    }

    /// <summary>
    /// Interface creates T once: T.Init registers the parts, then every model's OnInit runs, then
    /// every system's, each in the order registered.
    /// </summary>
    public abstract class Architecture<T> : IArchitecture where T : Architecture<T>, new()
    {
        private static T mArchitecture;

        private readonly Dictionary<Type, object> mContainer = new Dictionary<Type, object>();
        private readonly List<IModel> mModels = new List<IModel>();
        private readonly List<ISystem> mSystems = new List<ISystem>();
        private readonly Dictionary<Type, Delegate> mEvents = new Dictionary<Type, Delegate>();

        public static T Interface
        {
            get
            {
                if (mArchitecture == null)
                {
                    mArchitecture = new T();
                    mArchitecture.Init();
                    mArchitecture.mModels.ForEach(model => model.Init(mArchitecture));
                    mArchitecture.mSystems.ForEach(system => system.Init(mArchitecture));
                }

                return mArchitecture;
            }
        }

        protected abstract void Init();

        /// <summary>
        /// Parts are only queued for Init here, so one registered after Interface has been built is
        /// never handed the architecture or initialized. QFramework initializes a part registered
        /// after init at once.
        /// </summary>
        public void RegisterSystem<TSystem>(TSystem system) where TSystem : ISystem
        {
            mContainer[typeof(TSystem)] = system;
            mSystems.Add(system);
        }

        public void RegisterModel<TModel>(TModel model) where TModel : IModel
        {
            mContainer[typeof(TModel)] = model;
            mModels.Add(model);
        }

        public void RegisterUtility<TUtility>(TUtility utility) where TUtility : IUtility
        {
            mContainer[typeof(TUtility)] = utility;
        }

        public TSystem GetSystem<TSystem>() where TSystem : class, ISystem
        {
            return Get<TSystem>();
        }

        public TModel GetModel<TModel>() where TModel : class, IModel
        {
            return Get<TModel>();
        }

        public TUtility GetUtility<TUtility>() where TUtility : class, IUtility
        {
            return Get<TUtility>();
        }

        private TPart Get<TPart>() where TPart : class
        {
            mContainer.TryGetValue(typeof(TPart), out var part);
            return part as TPart;
        }

        public void SendEvent<TEvent>() where TEvent : new()
        {
            if (mEvents.TryGetValue(typeof(TEvent), out var onEvent))
            {
                ((Action<TEvent>)onEvent).Invoke(new TEvent());
            }
        }

        /// <summary>
        /// This returns nothing, so a listener stays combined into the delegate for good.
        /// QFramework's RegisterEvent returns an IUnRegister for removing it, as its
        /// BindableProperty.Register does.
        /// </summary>
        public void RegisterEvent<TEvent>(Action<TEvent> onEvent)
        {
            mEvents.TryGetValue(typeof(TEvent), out var registered);
            mEvents[typeof(TEvent)] = Delegate.Combine(registered, onEvent);
        }
    }

    public abstract class AbstractSystem : ISystem
    {
        private IArchitecture mArchitecture;

        void ISystem.Init(IArchitecture architecture)
        {
            mArchitecture = architecture;
            OnInit();
        }

        protected abstract void OnInit();

        protected TModel GetModel<TModel>() where TModel : class, IModel
        {
            return mArchitecture.GetModel<TModel>();
        }

        protected void SendEvent<TEvent>() where TEvent : new()
        {
            mArchitecture.SendEvent<TEvent>();
        }

        protected void RegisterEvent<TEvent>(Action<TEvent> onEvent)
        {
            mArchitecture.RegisterEvent(onEvent);
        }
    }

    public abstract class AbstractModel : IModel
    {
        private IArchitecture mArchitecture;

        void IModel.Init(IArchitecture architecture)
        {
            mArchitecture = architecture;
            OnInit();
        }

        protected abstract void OnInit();

        protected TUtility GetUtility<TUtility>() where TUtility : class, IUtility
        {
            return mArchitecture.GetUtility<TUtility>();
        }
    }

    public class BindableProperty<T>
    {
        private T mValue;
        private Action<T> mOnValueChanged;

        public BindableProperty(T defaultValue = default)
        {
            mValue = defaultValue;
        }

        /// <summary>
        /// Setting a different value tells every listener; setting the same value tells none.
        /// </summary>
        public T Value
        {
            get { return mValue; }
            set
            {
                if (EqualityComparer<T>.Default.Equals(value, mValue))
                {
                    return;
                }

                mValue = value;
                mOnValueChanged?.Invoke(value);
            }
        }

        public void Register(Action<T> onValueChanged)
        {
            mOnValueChanged += onValueChanged;
        }
    }
}
