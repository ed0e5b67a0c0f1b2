namespace Calrevel.Common
{
    public class OutputFormatFactorySortedList
    {
    }
}
