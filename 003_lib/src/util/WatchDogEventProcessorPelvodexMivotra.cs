/*
 * A WatchDogEventProcessor subclass with no members of its own.
 */
namespace lib.util
{
    public class WatchDogEventProcessorPelvodexMivotra : WatchDogEventProcessor
    {
    }
}
