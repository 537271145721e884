/*
 * Declares an empty static class with no members and no state.
 */
namespace IxsaVan.Infrastructure
{
    public static class MessagesHelper
    {
    }
}
