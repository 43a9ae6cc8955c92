// Stand-in for Volo.Abp.Ddd.Application.Contracts (not served here): paging and result transfer objects.
using Volo.Abp.Application.Dtos;

namespace Volo.Abp.Application.Dtos
{
    public interface IPagedResultRequest
    {
        int SkipCount { get; set; }
        int MaxResultCount { get; set; }
    }

    public class PagedAndSortedResultRequestDto : IPagedResultRequest
    {
        /// <summary>
        /// ABP's versions range-check these (SkipCount from 0, MaxResultCount from 1 up to a cap);
        /// this stub checks neither.
        /// </summary>
        public int SkipCount { get; set; }
        public int MaxResultCount { get; set; } = 10;
        public string Sorting { get; set; }
    }

    public class PagedResultDto<T>
    {
        public long TotalCount { get; set; }
        public IReadOnlyList<T> Items { get; set; }

        public PagedResultDto(long totalCount, IReadOnlyList<T> items)
        {
            TotalCount = totalCount;
            Items = items;
        }
    }
}

namespace System.Linq
{
    public static class AbpPagedResultRequestQueryableExtensions
    {
        public static IQueryable<T> PageBy<T>(this IQueryable<T> query, IPagedResultRequest pagedResultRequest)
        {
            return query.PageBy(pagedResultRequest.SkipCount, pagedResultRequest.MaxResultCount);
        }
    }
}
