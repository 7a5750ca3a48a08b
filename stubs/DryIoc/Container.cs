// Small working replacement of the DryIoc container (DryIoc.dll is not served here), written from
// the program's calls: registrations by type, instance, mapping and many, singleton and transient
// reuse with a default-reuse rule, constructor injection choosing the widest constructor whose
// arguments resolve, unregistered concrete types, and disposal of what it created.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace DryIoc
{
    public interface IReuse { }

    public static class Reuse
    {
        private sealed class ReuseKind : IReuse
        {
            private readonly string _name;
            public ReuseKind(string name) { _name = name; }
            public override string ToString() => _name;
        }

        public static readonly IReuse Singleton = new ReuseKind(nameof(Singleton));
        public static readonly IReuse Transient = new ReuseKind(nameof(Transient));
    }

    public sealed class FactoryMethodSelector
    {
        internal FactoryMethodSelector() { }
    }

    public static class FactoryMethod
    {
        /// <summary>
        /// The constructor with the most parameters that can all be resolved.
        /// </summary>
        public static readonly FactoryMethodSelector ConstructorWithResolvableArguments = new FactoryMethodSelector();
    }

    public sealed class Rules
    {
        public static readonly Rules Default = new Rules();

        public IReuse DefaultReuse { get; private set; } = Reuse.Transient;
        public bool TrackingDisposableTransients { get; private set; }
        public IReuse ConcreteTypeDynamicRegistrationReuse { get; private set; }
        public bool ConstructorWithResolvableArguments { get; private set; }

        private Rules Copy() => (Rules)MemberwiseClone();

        public Rules WithDefaultReuse(IReuse reuse) { var r = Copy(); r.DefaultReuse = reuse; return r; }
        public Rules WithTrackingDisposableTransients() { var r = Copy(); r.TrackingDisposableTransients = true; return r; }
        public Rules With(FactoryMethodSelector factoryMethod) { var r = Copy(); r.ConstructorWithResolvableArguments = factoryMethod != null; return r; }
        public Rules WithConcreteTypeDynamicRegistrations(IReuse reuse = null)
        {
            var r = Copy();
            r.ConcreteTypeDynamicRegistrationReuse = reuse ?? Reuse.Transient;
            return r;
        }
    }

    public sealed class Setup
    {
        public bool WeaklyReferenced { get; private set; }
        public static Setup With(bool weaklyReferenced = false) => new Setup { WeaklyReferenced = weaklyReferenced };
    }

    public interface IResolverContext
    {
        IContainer Container { get; }
    }

    public sealed class Made
    {
        internal readonly Dictionary<Type, Func<IResolverContext, object>> ParameterValues = new Dictionary<Type, Func<IResolverContext, object>>();
        public static implicit operator Made(ParameterSelector parameters) => parameters.Made;
    }

    public sealed class ParameterSelector
    {
        internal readonly Made Made = new Made();

        public ParameterSelector Type<T>(Func<IResolverContext, T> getValue)
        {
            Made.ParameterValues[typeof(T)] = r => getValue(r);
            return this;
        }
    }

    public static class Parameters
    {
        public static ParameterSelector Of => new ParameterSelector();
    }

    public class ContainerException : InvalidOperationException
    {
        public ContainerException(string message) : base(message) { }
    }

    public interface IContainer : IResolverContext, IDisposable
    {
        object Resolve(Type serviceType);
        TService Resolve<TService>();
    }

    public class Container : IContainer
    {
        private sealed class Registration
        {
            public Type ImplementationType;
            public object Instance;
            public bool HasInstance;
            public Type MappedTo;
            public IReuse Reuse;
            public Made Made;
            public object SingletonValue;
            public bool SingletonCreated;
        }

        private readonly Rules _rules;
        private readonly Dictionary<Type, Registration> _registrations = new Dictionary<Type, Registration>();
        private readonly List<IDisposable> _tracked = new List<IDisposable>();
        private readonly object _sync = new object();
        private bool _disposed;

        public Container() : this(r => r) { }

        public Container(Func<Rules, Rules> configure)
        {
            _rules = configure(Rules.Default);
        }

        IContainer IResolverContext.Container => this;

        public void Register<TService, TImplementation>(IReuse reuse = null, Made made = null, Setup setup = null)
            where TImplementation : TService
            => Add(typeof(TService), new Registration { ImplementationType = typeof(TImplementation), Reuse = reuse ?? _rules.DefaultReuse, Made = made });

        public void Register<TImplementation>(IReuse reuse = null, Made made = null, Setup setup = null)
            => Add(typeof(TImplementation), new Registration { ImplementationType = typeof(TImplementation), Reuse = reuse ?? _rules.DefaultReuse, Made = made });

        /// <summary>
        /// Registers the type under itself and under each interface it implements, one
        /// registration shared by all of them.
        /// </summary>
        public void RegisterMany<TImplementation>(IReuse reuse = null, Made made = null)
        {
            var registration = new Registration { ImplementationType = typeof(TImplementation), Reuse = reuse ?? _rules.DefaultReuse, Made = made };
            Add(typeof(TImplementation), registration);
            foreach (var serviceType in typeof(TImplementation).GetInterfaces().Where(i => i.Namespace == null || !i.Namespace.StartsWith("System")))
                Add(serviceType, registration);
        }

        /// <summary>
        /// The setup argument is ignored in this stub, so an instance registered as weakly
        /// referenced is held strongly; DryIoc keeps such an instance through a weak reference.
        /// </summary>
        public void RegisterInstance<TService>(TService instance, Setup setup = null)
            => Add(typeof(TService), new Registration { Instance = instance, HasInstance = true });

        /// <summary>
        /// TService resolves to whatever TRegisteredService resolves to.
        /// </summary>
        public void RegisterMapping<TService, TRegisteredService>()
        {
            if (!IsRegistered(typeof(TRegisteredService)))
                throw new ContainerException("Unable to map " + typeof(TService) + " to unregistered " + typeof(TRegisteredService));
            Add(typeof(TService), new Registration { MappedTo = typeof(TRegisteredService) });
        }

        public bool IsRegistered(Type serviceType)
        {
            lock (_sync) return _registrations.ContainsKey(serviceType);
        }

        /// <summary>
        /// A later registration of a service replaces the earlier one.
        /// </summary>
        private void Add(Type serviceType, Registration registration)
        {
            lock (_sync)
            {
                ThrowIfDisposed();
                // A second registration of a service overwrites the first in this stub; DryIoc by
                // default appends it as another default registration, and a plain Resolve of that
                // service then fails because more than one default exists.
                _registrations[serviceType] = registration;
            }
        }

        public TService Resolve<TService>() => (TService)Resolve(typeof(TService));

        public object Resolve(Type serviceType)
        {
            lock (_sync)
            {
                ThrowIfDisposed();
                return Resolve(serviceType, new HashSet<Type>());
            }
        }

        private object Resolve(Type serviceType, HashSet<Type> resolving)
        {
            if (_registrations.TryGetValue(serviceType, out var registration))
                return Resolve(registration, resolving);

            if (IsLazy(serviceType, out var valueType))
                return CreateLazy(serviceType, valueType);

            if (_rules.ConcreteTypeDynamicRegistrationReuse != null && IsConcrete(serviceType))
            {
                registration = new Registration { ImplementationType = serviceType, Reuse = _rules.ConcreteTypeDynamicRegistrationReuse };
                if (registration.Reuse == Reuse.Singleton)
                    _registrations[serviceType] = registration;
                return Resolve(registration, resolving);
            }

            throw new ContainerException("Unable to resolve " + serviceType + ": it is not registered");
        }

        private object Resolve(Registration registration, HashSet<Type> resolving)
        {
            if (registration.HasInstance)
                return registration.Instance;
            if (registration.MappedTo != null)
                return Resolve(registration.MappedTo, resolving);

            if (registration.Reuse == Reuse.Singleton)
            {
                if (!registration.SingletonCreated)
                {
                    registration.SingletonValue = Create(registration, resolving);
                    registration.SingletonCreated = true;
                    if (registration.SingletonValue is IDisposable disposable)
                        _tracked.Add(disposable);
                }
                return registration.SingletonValue;
            }

            var created = Create(registration, resolving);
            if (_rules.TrackingDisposableTransients && created is IDisposable tracked)
                _tracked.Add(tracked);
            return created;
        }

        private object Create(Registration registration, HashSet<Type> resolving)
        {
            var type = registration.ImplementationType;
            if (!resolving.Add(type))
                throw new ContainerException("Recursive dependency detected while resolving " + type);
            try
            {
                var constructor = SelectConstructor(type, registration.Made);
                var arguments = constructor.GetParameters().Select(p => ResolveParameter(p, registration.Made, resolving)).ToArray();
                return constructor.Invoke(arguments);
            }
            catch (TargetInvocationException e) when (e.InnerException != null)
            {
                throw new ContainerException("Unable to create " + type + ": " + e.InnerException.Message) { Source = e.InnerException.Source };
            }
            finally
            {
                resolving.Remove(type);
            }
        }

        private ConstructorInfo SelectConstructor(Type type, Made made)
        {
            var constructors = type.GetConstructors().OrderByDescending(c => c.GetParameters().Length).ToArray();
            if (constructors.Length == 0)
                throw new ContainerException("Unable to resolve " + type + ": it has no public constructor");
            // Several public constructors are accepted here even without the resolvable-arguments
            // rule, and the widest one whose arguments all resolve is chosen; DryIoc by default
            // throws for a type with more than one public constructor unless a factory-method rule
            // selects one.
            if (constructors.Length == 1 && !_rules.ConstructorWithResolvableArguments)
                return constructors[0];
            return constructors.FirstOrDefault(c => c.GetParameters().All(p => CanResolveParameter(p, made, new HashSet<Type> { type })))
                   ?? throw new ContainerException("Unable to resolve " + type + ": no constructor has arguments that all resolve");
        }

        private object ResolveParameter(ParameterInfo parameter, Made made, HashSet<Type> resolving)
        {
            if (made != null && made.ParameterValues.TryGetValue(parameter.ParameterType, out var getValue))
                return getValue(this);
            if (parameter.HasDefaultValue && !CanResolve(parameter.ParameterType, new HashSet<Type>()))
                return parameter.DefaultValue;
            return Resolve(parameter.ParameterType, resolving);
        }

        private bool CanResolveParameter(ParameterInfo parameter, Made made, HashSet<Type> visiting)
            => (made != null && made.ParameterValues.ContainsKey(parameter.ParameterType))
               || parameter.HasDefaultValue
               || CanResolve(parameter.ParameterType, visiting);

        private bool CanResolve(Type type, HashSet<Type> visiting)
        {
            if (_registrations.ContainsKey(type) || IsLazy(type, out _))
                return true;
            if (_rules.ConcreteTypeDynamicRegistrationReuse == null || !IsConcrete(type) || !visiting.Add(type))
                return false;
            try
            {
                return type.GetConstructors().Any(c => c.GetParameters().All(p => p.HasDefaultValue || CanResolve(p.ParameterType, visiting)));
            }
            finally
            {
                visiting.Remove(type);
            }
        }

        private static bool IsConcrete(Type type)
            => type.IsClass && !type.IsAbstract && !type.IsGenericTypeDefinition && type != typeof(string)
               && !typeof(Delegate).IsAssignableFrom(type) && !type.IsArray;

        private static bool IsLazy(Type type, out Type valueType)
        {
            valueType = type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Lazy<>) ? type.GetGenericArguments()[0] : null;
            return valueType != null;
        }

        private object CreateLazy(Type lazyType, Type valueType)
        {
            var factory = typeof(Container).GetMethod(nameof(LazyFactory), BindingFlags.NonPublic | BindingFlags.Instance).MakeGenericMethod(valueType);
            return Activator.CreateInstance(lazyType, factory.Invoke(this, null));
        }

        private Func<T> LazyFactory<T>() => () => Resolve<T>();

        private void ThrowIfDisposed()
        {
            if (_disposed)
                throw new ObjectDisposedException(nameof(Container));
        }

        /// <summary>
        /// Disposes the singletons and tracked transients it created, the last created first.
        /// </summary>
        public void Dispose()
        {
            IDisposable[] tracked;
            lock (_sync)
            {
                if (_disposed)
                    return;
                _disposed = true;
                tracked = _tracked.AsEnumerable().Reverse().ToArray();
                _tracked.Clear();
            }
            foreach (var disposable in tracked)
                disposable.Dispose();
        }
    }
}

namespace Parameters
{
    /// <summary>
    /// Where a namespace named Parameters is in scope, <c>Parameters.Of</c> is read as
    /// this class; it hands out the container's parameter selector.
    /// </summary>
    public static class Of
    {
        public static DryIoc.ParameterSelector Type<T>(Func<DryIoc.IResolverContext, T> getValue)
            => DryIoc.Parameters.Of.Type(getValue);
    }
}
