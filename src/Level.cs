/// <summary>
/// Plain data holder: a Shape array plus integer width and height, all public and unvalidated.
/// </summary>
public class Level
{
    public Shape[] shapes;
    public int width;
    public int height;
}
