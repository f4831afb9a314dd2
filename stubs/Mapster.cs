// Stand-in for Mapster's Adapt<T>() (Mapster is served only for net6 and later): copies the same-named properties.
namespace Mapster
{
    public static class TypeAdapter
    {
        public static TDestination Adapt<TDestination>(this object source) where TDestination : new()
        {
            var destination = new TDestination();
            foreach (var from in source.GetType().GetProperties())
            {
                var to = typeof(TDestination).GetProperty(from.Name);
                if (from.CanRead && to != null && to.CanWrite && to.PropertyType.IsAssignableFrom(from.PropertyType))
                    to.SetValue(destination, from.GetValue(source));
            }
            return destination;
        }
    }
}
