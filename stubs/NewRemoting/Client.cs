// Stand-in for the NewRemoting RPC library (not served): the client side Calrevel names.
namespace NewRemoting
{
    public class Client
    {
    }

    public class AuthenticationInformation
    {
    }

    public class ConnectionSettings
    {
    }
}
