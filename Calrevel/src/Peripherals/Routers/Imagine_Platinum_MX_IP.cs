/*
 * Runs the same command set, parsing and crosspoint logic as the serial model over telnet, adding
 * a username and password login before use. initializeTransport opens the telnet transport, logs
 * in, and only then switches off unsolicited messages. If login fails or throws, it shuts the
 * router down and reports failure.
 */
using System;
using Calrevel.Peripherals.Transports;

namespace Calrevel.Peripherals.Routers
{
    [RouterDescription(Manufacturer = "Imagine Communications")]
    public class Imagine_Platinum_MX_IP : Imagine_Platinum_MX, ITelnetRouter, IPRouter
    {
        public string RemoteIP { get; set; } = "192.168.100.250";
        public int RemotePort { get; set; } = 23;
        public string Username { get; set; } = "leitch";
        public string Password { get; set; } = "<password>";

        public Imagine_Platinum_MX_IP()
            :base()
        {
        }

        protected override bool initializeTransport()
        {
            // && short-circuits, so LogIn is not attempted when telnet fails, and "T OFF" is sent
            // only after both succeed.
            if (initializeTelnetTransport(1000) && LogIn())
            {
                SendCommand("T OFF\r\n"); //No unsolicited messages, please
                return true;
            }
            return false;
        }

        protected bool LogIn()
        {
            try
            {
                byte[] cmd = GetByteArray(Username + "\r\n"); //Send username
                byte[] respBuffer = new byte[RX_BUFF_SIZE];
                // The read stops at the ':' that ends the password prompt.
                Retrieve(cmd, TerminationType.Value, (byte)':', RxTimeout, ref respBuffer);
                string loginResponse = GetString(respBuffer, false);

                if (loginResponse.ToLower().Contains("password:") == true) //Should see "Password:" here
                {
                    cmd = GetByteArray(Password + "\r\n"); //Send password
                    Retrieve(cmd, TerminationType.Value, (byte)'>', RxTimeout, ref respBuffer);
                    loginResponse = GetString(respBuffer, false);
                    // Any reply to the password without "failed", in any case, counts as a
                    // successful login.
                    if (loginResponse.ToLower().Contains("failed") == false)
                        return true;
                }

                FENVAVEL.Logging.TraceQueue.Warn(this, "Login appears to have failed");
            }
            catch (Exception ex)
            {
                FENVAVEL.Logging.TraceQueue.Warn(this, "Exception logging in to the router: " + ex.Message);
            }

            // Shutdown releases the transport after a failed or throwing login, before false is
            // returned.
            Shutdown();
            return false;

        }


        #region IPDVRouter

        public bool RemoteIPUserDefinable => true;
        public bool RemotePortUserDefinable => true;
        public bool UsernamePasswordRequired => false;

        #endregion
    }
}
