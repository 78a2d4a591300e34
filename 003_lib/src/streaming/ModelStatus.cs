/*
 * Names the state of a model item: unchanged, added, updated or deleted.
 */
namespace lib.streaming
{
    public enum ModelStatus
    {
        Unchanged,
        Added,
        Updated,
        Deleted
    }
}
