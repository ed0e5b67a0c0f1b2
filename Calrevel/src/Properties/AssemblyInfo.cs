namespace Calrevel.Properties
{
    class AssemblyInfo
    {
    }
}
