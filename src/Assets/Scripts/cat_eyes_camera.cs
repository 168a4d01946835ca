// The photo camera's looping sprite sheet (CameraFlash turns it on and off and counts its loops): the same
// animation as cat_eyes.
public class cat_eyes_camera : cat_eyes
{
}
