// The first commit imports this namespace; none of its types is used.
namespace Domain.frontierClasses
{
}
