/*
 * Declares playing a video from a URL string.
 */
namespace Solvonix.Core
{
    public interface IVideoPlayerService
    {
        void Play(string url);
    }
}
