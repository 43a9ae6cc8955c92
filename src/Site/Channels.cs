/*
 * An entity keyed by Guid that adds no properties of its own.
 */
using Volo.Abp.Domain.Entities;

namespace QuaviNia.XTime.Site.Site;

public class Channels : Entity<Guid>
{
}
