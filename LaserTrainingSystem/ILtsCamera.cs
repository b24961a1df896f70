/*
 * Starts and stops a camera, each call reporting success as a bool.
 */
namespace LaserTrainingSystem
{
    public interface ILtsCamera
    {
        bool StartCamera();
        bool StopCamera();
    }
}
