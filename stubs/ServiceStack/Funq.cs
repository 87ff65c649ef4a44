// Stand-in for ServiceStack: the Funq IoC container (registration, auto-wiring and resolution).
using System.Reflection;

namespace Funq
{
    public class Container
    {
        private readonly Dictionary<Type, Func<Container, object>> factories = new Dictionary<Type, Func<Container, object>>();

        public void Register<TService>(TService instance) => Register<TService>(c => instance);

        public void Register<TService>(Func<Container, TService> factory)
        {
            lock (factories)
            {
                factories[typeof(TService)] = c => factory(c);
            }
        }

        /// <summary>Registers T as a singleton built from its largest constructor; public properties are filled from the container.</summary>
        public void RegisterAutoWired<T>()
        {
            var instance = new Lazy<object>(() => CreateAutoWired(typeof(T)));
            lock (factories)
            {
                factories[typeof(T)] = c => instance.Value;
            }
        }

        public T Resolve<T>()
        {
            var instance = TryResolve(typeof(T));
            if (instance == null)
            {
                throw new InvalidOperationException("Required dependency of type " + typeof(T).FullName + " could not be resolved.");
            }
            return (T)instance;
        }

        public T TryResolve<T>() => (T)(TryResolve(typeof(T)) ?? default(T));

        public object TryResolve(Type type)
        {
            Func<Container, object> factory;
            lock (factories)
            {
                factories.TryGetValue(type, out factory);
            }
            return factory?.Invoke(this);
        }

        /// <summary>Creates an instance of <paramref name="type"/> and injects registered dependencies into its constructor and public properties.</summary>
        public object CreateAutoWired(Type type)
        {
            var ctor = type.GetConstructors().OrderByDescending(c => c.GetParameters().Length).First();
            var instance = ctor.Invoke(ctor.GetParameters().Select(p => TryResolve(p.ParameterType)).ToArray());
            AutoWire(instance);
            return instance;
        }

        public void AutoWire(object instance)
        {
            foreach (var property in instance.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                bool registered;
                lock (factories)
                {
                    registered = factories.ContainsKey(property.PropertyType);
                }
                if (registered && property.CanWrite && property.GetIndexParameters().Length == 0 && property.GetValue(instance) == null)
                {
                    property.SetValue(instance, TryResolve(property.PropertyType));
                }
            }
        }
    }
}
