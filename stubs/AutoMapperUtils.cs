// Stand-in for the maker's framework, which no registry serves:
// maps a page's items with AutoMapper by convention.
using AutoMapper;

namespace GALREVAN.Framework.Common
{
    /// <summary>
    /// Maps pages of one item type to another by matching member names.
    /// </summary>
    public static class AutoMapperUtils
    {
        public static Pagination<TDestination> AutoMap<TSource, TDestination>(this Pagination<TSource> source)
        {
            return Maps<TSource, TDestination>.Mapper.Map<Pagination<TDestination>>(source);
        }

        private static class Maps<TSource, TDestination>
        {
            public static readonly IMapper Mapper = new MapperConfiguration(cfg =>
            {
                cfg.CreateMap(typeof(Pagination<>), typeof(Pagination<>));
                cfg.CreateMap<TSource, TDestination>();
            }).CreateMapper();
        }
    }
}
