namespace ScreenRotate
{
    public enum DISP_CHANGE
    {
        Successful = 0
    }
}
