// Imported by the screens; none of its types is used.
namespace Domain.Builders
{
}
