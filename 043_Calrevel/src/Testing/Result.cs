namespace Calrevel.Testing
{
    public class Result
    {
    }
}
