/*
 * Client side of a space-separated text command protocol carried over UDP to one host on a fixed
 * port. Each public method turns its arguments into tokens and either sends them or sends them and
 * parses the reply body. Every exchange passes through sendMessage and retrieveMessage. That path
 * joins the tokens, adds a fixed 10-byte header, discards stale datagrams, retries up to three
 * times, follows continuation replies, and splits the leading numeric result code from the body.
 * Startup must run first because it opens the one socket all calls share, and Shutdown closes it.
 * Text that may contain spaces travels with spaces written as %20, because a space separates
 * tokens.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using FENVAVEL.Logging;
using FENVAVEL.Data;
using FENVAVEL.Concurrency;
using FENVAVEL.Serialization;

namespace Calrevel.Net
{
  /// <summary>
  /// An instance holds one socket to one host. Each exchange is synchronous: send, then block on
  /// Receive until a reply or the timeout.
  /// </summary>
  public class ClientUdpInterface
  {
    #region Fields

    /// <summary>
    /// Single space used to split reply bodies into tokens. Names and file names are %20-encoded so
    /// they stay one token.
    /// </summary>
    private static readonly char[] cmdDelimeter = new char[] { ' ' };
    /// <summary>
    /// Every receive writes into this one buffer. The reply is copied into a string before the next
    /// send reuses it.
    /// </summary>
    private byte[] rxBuffer = new byte[2048];    
    /// <summary>
    /// Startup assigns this before trying to open the socket, so after a failed Startup it still
    /// reports the address that was tried.
    /// </summary>
    private IPAddress currentServer;
    private Socket udp;
    /// <summary>
    /// Set true by a successful Startup and false by Shutdown or an acknowledged ServerShutdown.
    /// Because a UDP Connect sends nothing, true does not mean the host has ever answered.
    /// </summary>
    protected bool connected = false;

    /// <summary>
    /// Every command, on every instance, goes to this port on the chosen host.
    /// </summary>
    private const int SERVER_PORT = 11116;

    #endregion

    #region Properties

    public IPAddress ServerIP { get { return currentServer; } }

    #endregion

    #region Constructors

    public ClientUdpInterface()
		{
		}
    #endregion

    #region Public methods

    public bool Connected { get { return connected; } }

    /// <summary>
    /// Returns true once a socket exists and is bound to the host's endpoint; no packet has been
    /// exchanged at that point. Use IsServerResponding to check that the host is actually replying.
    /// </summary>
    public bool Startup(IPAddress ServerAddress)
		{
		try
			{
      // Closing any earlier socket first lets Startup be called again to switch hosts without
      // keeping the old socket open.
      Shutdown();
      currentServer = ServerAddress;
			udp = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
			// For UDP, Connect only sets the default destination for Send and limits Receive to
			// datagrams from that endpoint.
			udp.Connect(new IPEndPoint(ServerAddress, SERVER_PORT));
      connected = true;
			return true;
			}
		catch(Exception E)
			{
			TraceQueue.Warn(this, "Failed to startup ClientUdpInterface: " + E.Message);
			// With udp null, every later command returns FailedToSend instead of using a socket
			// that never finished connecting.
			udp = null;
			return false;
			}
		}

    /// <summary>
    /// Constructs a command by joining all of the string arguments with spaces, and sends the result to the host application.
    /// </summary>
    /// <param name="command">An array or list of strings containing the desired command</param>
    /// <returns>True if send was successfull, false if anything prevented it (nul command, invalid target IP address, etc)</returns>
    public bool GenericStringSend(params string[] command)
    {
      // The string array is passed as the params object[] array itself, through array covariance.
      // Each string therefore becomes one token, rather than the whole array becoming a single
      // token.
      return sendMessage(command);
    }

    /// <summary>
    /// Constructs a command by joining all of the string arguments with spaces, and sends the result to the host application.
    /// </summary>
    /// <param name="response">Will be populated with the response from the host application</param>
    /// <param name="command">An array or list of strings containing the desired command</param>
    /// <returns>An UdpCommandResponse indicating any errors or success, or UdpCommandResponse.Unknown if the host application fails to respond</returns>
    public UdpCommandResponse GenericStringRetrieve(out string response, params string[] command)
    {
      return retrieveMessage(out response, command);
    }
    
    public void Shutdown()
    {
      connected = false;
      if (udp != null)
      {
        udp.Close();
        // Nulling the field makes later commands fail with FailedToSend until Startup runs again.
        udp = null;
      }
    }
    /// <summary>
    /// Sends SCR, the id, and R for a register id or S for any other type. Returns the integer
    /// reply body, or -1 when the exchange does not end in Success or the body is not an integer.
    /// </summary>
    public int ScriptCueRequest(int id, RecallIDType type)
    {
      string result;
      if (retrieveMessage(out result, "SCR", id, type == RecallIDType.RegisterID ? "R" : "S") == UdpCommandResponse.Success)
      {
        if (int.TryParse(result, out int cueNumber))
          return cueNumber;
      }

      return -1;
    }
    public bool ZoomPanAdjust(float zoom, float HorizontalPan, float verticalPan, bool absolute, int layerID)
    {
      // absolute is sent as 0 and relative as 1, the same mapping KPS and LSP use. layerID is an
      // int and is joined through ToString in _sendMessage.
      return sendMessage("ZPA", absolute ? 0 : 1, zoom.ToString(CultureInfo.InvariantCulture), HorizontalPan.ToString(CultureInfo.InvariantCulture), verticalPan.ToString(CultureInfo.InvariantCulture), layerID);
    }
    /// <summary>
    /// The reply body is a count followed by that many page/name pairs. Example: "2 1 Main 3
    /// Side%20A" has 5 tokens, which equals 2*2+1, and yields {1:"Main", 3:"Side A"}. Any failure
    /// returns null rather than an empty list.
    /// </summary>
    public SortedList<int, string> RequestPageNames(Calrevel.Common.RegTypes regType)
    {
      string serverResponse;
      if (retrieveMessage(out serverResponse, "RPN", (int)regType) != UdpCommandResponse.Success || string.IsNullOrEmpty(serverResponse))
        return null;

      string[] kvps = serverResponse.Split(cmdDelimeter);
      if (kvps.Length < 2)
        return null;

      if (!int.TryParse(kvps[0], out int count))
        return null;

      // Exactly count pairs must follow the count. Even one extra or missing token rejects the
      // whole reply.
      if (kvps.Length != (count * 2) + 1)
        return null;

      int pos = 1;
      var dict = new SortedList<int, string>();
      for (int i = 0; i < count; i++)
      {
        if (!int.TryParse(kvps[pos++], out int pageNumber))
          return null;
        dict.Add(pageNumber, stringDecode(kvps[pos++]));
      }
      return dict;
    }
    /// <summary>
    /// The RPS body is "percent message". Example: "45 Loading%20data" gives 45 and "Loading data".
    /// A failed exchange still returns its code, with the empty message and 0 set above.
    /// </summary>
    public UdpCommandResponse RequestDataIOStatus(out string message, out int percentComplete)
    {
      message = string.Empty;
      percentComplete = 0;
      string serverResponse;
      UdpCommandResponse result = retrieveMessage(out serverResponse, "RPS");
      if (result == UdpCommandResponse.Success && !string.IsNullOrEmpty(serverResponse))
      {
        string[] values = serverResponse.Split(cmdDelimeter);
        if (values.Length >= 2)
        {
          // If the percent token is not an integer, TryParse leaves percentComplete at 0 and the
          // message is still read.
          int.TryParse(values[0], out percentComplete);
          // Only the second token is kept, so the host must send the message with its spaces
          // encoded or the rest is lost.
          message = values[1].Replace("%20", " ");
        }
      }
      return result;
    }

    /// <summary>
    /// Does the RHI command
    /// </summary>
    /// <returns>Solatron license indicator</returns>
    public Calrevel.Licensing.LicenseHardwareInformation RequestHardwareInformation()
    {
      // The 15000 binds to the timeout overload, so each of the up to three tries waits 15 s, up
      // to 45 s in all.
      UdpCommandResponse response = this.retrieveMessage(out string message, 15000, "RHI");
      if (response != UdpCommandResponse.Success)
        return null;

      var hardwareInfo = new Calrevel.Licensing.LicenseHardwareInformation();
      // When Deserialize rejects the body, the caller gets null, the same as for a failed
      // exchange.
      if (hardwareInfo.Deserialize(message))
        return hardwareInfo;

      return null;
    }
    /// <summary>
    /// The body is the router id followed by output:input tokens. Example: for router 4, "4 1:7
    /// 2:3" fills {1:7, 2:3}. Malformed pairs are skipped one by one.
    /// </summary>
    public UdpCommandResponse RouterCrosspointQuery(int routerID, SortedList<int, int> outputs)
    {
      // Cleared first, so after any failure, or a reply naming a different router, the list is
      // empty. The method still returns Success when the exchange itself succeeded.
      outputs.Clear();
      UdpCommandResponse result = retrieveMessage(out string message, "QRC", routerID.ToString());
      if (result == UdpCommandResponse.Success)
      {
        string[] values = message.Split(cmdDelimeter);
        if (values != null && values.Length >= 2)
        {
          int result_routerID;
          if (int.TryParse(values[0], out result_routerID) && result_routerID == routerID)
          {
            for (int i = 1; i < values.Length; i++)
            {
              string[] keyValue = values[i].Split(':');
              if (keyValue != null && keyValue.Length == 2)
              {
                int output;
                if (int.TryParse(keyValue[0], out output))
                {
                  int input;
                  if (int.TryParse(keyValue[1], out input))
                    outputs.Add(output, input);
                }
              }
            }
          }
        }
      }
      return result;
    }    

    public UdpCommandResponse RouterCrosspointQuery(int routerID, int outputID, out int input)
    {
      // The single-output form expects exactly "routerID output:input", for example "4 2:3" gives
      // input 3, and checks that both ids echo the request.
      UdpCommandResponse result = retrieveMessage(out string message, "QRC", routerID.ToString(), outputID.ToString());
      if (result == UdpCommandResponse.Success)
      {
        string[] values = message.Split(cmdDelimeter);
        if (values != null && values.Length == 2)
        {
          int result_routerID;
          if (int.TryParse(values[0], out result_routerID) && result_routerID == routerID)
          {
            string[] items = values[1].Split(':');
            if (items != null && items.Length == 2)
            {
              int result_outputID;
              if (int.TryParse(items[0], out result_outputID) && result_outputID == outputID)
              {
                if (int.TryParse(items[1], out input))
                  return UdpCommandResponse.Success;
              }
            }
          }
        }
        // Any mismatch in token count, router id or output id, or a non-numeric input, turns a
        // Success exchange into ResponseParsingFailed with input -1.
        input = -1;
        return UdpCommandResponse.ResponseParsingFailed;
      }
      else
      {
        input = -1;
        return result;
      }
    }

    public bool RouterCrosspointRecall(int routerID, int output, int input)
    {
      return sendMessage("RCR", routerID.ToString(), output.ToString(), input.ToString());
    }
    public bool StopRunningScripts(ScriptStopType option)
    {
      return sendMessage("SRS", option == ScriptStopType.DisconnectLayers ? "D" : "S");
    }
    /// <summary>
    /// Sends RCR, the router id, and then an output/input pair for each key in salvo.Salvos, with
    /// the input looked up through GetInput. All crosspoints go in one datagram.
    /// </summary>
    public bool RouterCrosspointRecall(Calrevel.Common.RouterSalvo salvo)
    {
      int i = 0;
      string[] values = new string[3 + (salvo.Salvos.Count * 2)];
      values[i++] = "RCR";
      values[i++] = salvo.RouterID.ToString();
      foreach (int output in salvo.Salvos.Keys)
      {
        int input = salvo.GetInput(output);        
        values[i++] = output.ToString();
        values[i++] = input.ToString();
      }
      return sendMessage(values);
    }


    public bool InputConfigLearn(int ConfigID, int LayerID)
    {
      return sendMessage("ICL", ConfigID.ToString(), LayerID.ToString());
    }
    public bool InputConfigRecall(int ConfigID, int LayerID)
    {
      return sendMessage("ICR", ConfigID.ToString(), LayerID.ToString());
    }
    public bool InputConfigRecall(int ConfigID, int LayerID, ConnectorType connectorType)
    {
      return sendMessage("ICR", ConfigID.ToString(), LayerID.ToString(), ((int)connectorType).ToString());
    }
    public bool OutputConfigLearn(int ConfigID, int OutputID)
    {
      return sendMessage("OCL", ConfigID.ToString(), OutputID.ToString());
    }
    public bool OutputConfigRecall(int ConfigID, int OutputID)
    {
      return sendMessage("OCR", ConfigID.ToString(), OutputID.ToString());
    }
    public bool ServerSave()
    {
      return sendMessage("SAV");
    }

    public bool ServerRestart()
    {
      // A restart goes through the same SDN command and retry logic as a shutdown, with only the
      // mode code changing.
      return ServerShutdown(ShutdownMode.RestartServer);
    }

    /// <summary>
    /// Returns true when the host acknowledges SDN, or when it stays silent and then fails every
    /// liveness check. Returns false after five attempts where neither happens. On success,
    /// connected becomes false but the socket stays open until Shutdown.
    /// </summary>
    public bool ServerShutdown(ShutdownMode mode)
    {
      int shutdownCode = (int)mode;
      const int MAX_ATTEMPTS = 5;
      
      for (int attempt = 1; attempt <= MAX_ATTEMPTS; attempt++)
      {
        TraceQueue.Debug(this, $"Shutdown attempt {attempt}/{MAX_ATTEMPTS}");
        
        // Each SDN try waits 2 s, and tryRetrieveMessage repeats it up to three times, so a silent
        // host costs about 6 s before ReceiveTimeout comes back.
        UdpCommandResponse response = this.retrieveMessage(out string message, 2000, "SDN", shutdownCode.ToString());
        
        if (response == UdpCommandResponse.Success)
        {
          // Normal successful response
          connected = false;
          TraceQueue.Info(this, "Server shutdown command acknowledged");
          return true;
        }
        else if (response == UdpCommandResponse.ReceiveTimeout)
        {
          // No response received
          // This means the server has likely completed shutdown/restart before sending the response
          TraceQueue.Debug(this, $"Timeout on shutdown command, waiting {8000}ms to verify server offline");
          
          // Wait for our shutdown/restart to take effect
          Thread.Sleep(8000);
          
          // Verify that the server is actually offline now
          bool serverOffline = true;
          // Both checks always run. A reply to either one marks the host as still up. Against a
          // silent host, each check costs up to 6 s, so the first attempt confirms shutdown after
          // about 6 + 8 + 12 = 26 s.
          const int MAX_OFFLINE_CHECK_ATTEMPTS = 2;
          
          for (int offlineCheck = 1; offlineCheck <= MAX_OFFLINE_CHECK_ATTEMPTS; offlineCheck++)
          {
            if (this.IsServerResponding(timeoutMs: 2000))
            {
              TraceQueue.Debug(this, $"Server still responding on offline check attempt {offlineCheck}/{MAX_OFFLINE_CHECK_ATTEMPTS}");
              serverOffline = false;
              if (offlineCheck < MAX_OFFLINE_CHECK_ATTEMPTS)
              {
                // Only the first check is followed by this pause, and only when the host answered.
                Thread.Sleep(1000); // Brief delay between offline checks
              }
            }
            else
            {
              TraceQueue.Debug(this, $"Server not responding on offline check attempt {offlineCheck}/{MAX_OFFLINE_CHECK_ATTEMPTS}");
            }
          }
          
          // This is true only if the host answered neither check. In that case, the timed-out SDN
          // is taken as the host having gone down before it could reply.
          if (serverOffline)
          {
            // Server is confirmed offline after shutdown/restart - treat as successful shutdown
            connected = false;
            TraceQueue.Info(this, "Server confirmed offline after shutdown command");
            return true;
          }
          else
          {
            // Server still responding - shutdown may have failed or server restarted
            TraceQueue.Warn(this, $"Server still responding after shutdown timeout on attempt {attempt}");
          }
        }
        else
        {
          // Some other error response
          TraceQueue.Warn(this, $"Shutdown command failed with response: {response} on attempt {attempt}");
        }
        
        // If this wasn't the last attempt, wait before trying again
        if (attempt < MAX_ATTEMPTS)
        {
          int delayMs = 500 * attempt; // Linear backoff: 500ms, 1000ms, 1500ms, 2000ms
          Thread.Sleep(delayMs);
        }
      }
      
      TraceQueue.Error(this, $"Failed to shutdown server after {MAX_ATTEMPTS} attempts");
      return false;
    }

    /// <summary>
    /// Tests if the server is responsive using a lightweight command
    /// </summary>
    /// <param name="timeoutMs">Timeout for the test in milliseconds</param>
    /// <returns>True if server responds within timeout</returns>
    public bool IsServerResponding(int timeoutMs = 2000)
    {
      // The try/catch turns any exception from the exchange into false, so this can be polled
      // freely.
      try
      {
        // Use RLC (Request Layer Count) as a lightweight ping - it doesn't modify server state
        UdpCommandResponse response = this.retrieveMessage(out string message, timeoutMs, "RLC");
        
        // A Success or Header response means the server is responding
        if (response == UdpCommandResponse.Success || response == UdpCommandResponse.Header)
        {
          // A Header result still proves a datagram came back from the host, so it counts as alive
          // here, unlike in sendMessage.
          TraceQueue.Debug(this, "Server responsiveness confirmed via RLC command");
          return true;
        }
        
        TraceQueue.Debug(this, $"Server responsiveness check failed with result: {response}");
        return false;
      }
      catch (Exception ex)
      {
        TraceQueue.Debug(this, "Server responsiveness check failed: " + ex.Message);
        return false;
      }
    }
    public bool BasicPresetLearn(int PresetID)
    {
      return sendMessage("BPL", PresetID.ToString());
    }
    public bool BasicPresetRecall(int PresetID, int Duration)
    {
      return sendMessage("BPR", PresetID.ToString(), Duration.ToString());
    }
    public bool ScriptRecallCue(int ScriptID, int CueID)
    {
      return ScriptRecallCue(ScriptID, CueID, RecallIDType.ScriptID);
    }
    public bool ScriptRecallCue(int id, int cueID, RecallIDType type)
    {
      // The type letter here is S for a script id and R otherwise, the reverse default of
      // ScriptCueRequest, which picks R only for RegisterID.
      return sendMessage("RSC", id, cueID, type == RecallIDType.ScriptID ? "S" : "R");
    }
    /// <summary>
    /// Wire layout is TRN, 1 or 0 for mixOn, the duration, then one token per layer. With no
    /// layers, only the three fixed tokens are sent.
    /// </summary>
    public bool Transition(bool mixOn, int duration, params int[] layerIDs)
    {
      string[] cmdPart = new string[layerIDs.Length + 3];
      cmdPart[0] = "TRN";
      cmdPart[1] = mixOn ? "1" : "0";
      cmdPart[2] = duration.ToString();
      for (int i = 0; i < layerIDs.Length; i++)
        cmdPart[i + 3] = layerIDs[i].ToString();
      return sendMessage(cmdPart);
    }
    public bool TreatmentLearn(int layerID, int treatmentID, string name, bool useClone, bool useCrop, bool useBorder, bool useShadow, bool usePosition)
    {
      // On the wire the treatment id comes before the layer id, the reverse of the parameter
      // order. It is followed by the name and five 1/0 flags.
      return sendMessage("KTL", treatmentID.ToString(), layerID.ToString(), name, useClone ? "1" : "0", useCrop ? "1" : "0", useBorder ? "1" : "0", useShadow ? "1" : "0", usePosition ? "1" : "0");
    }
    public bool TreatmentRecall(int treatmentID, params int[] layerIDs)
    {
      string[] cmdPart = new string[layerIDs.Length + 2];
      cmdPart[0] = "KTR";
      cmdPart[1] = treatmentID.ToString();
      for (int i = 0; i < layerIDs.Length; i++)
        cmdPart[i + 2] = layerIDs[i].ToString();
      return sendMessage(cmdPart);
    }
    public bool StillLoad(string fileName, params int[] layerIDs)
    {
      string[] cmdPart = new string[layerIDs.Length + 2];
      cmdPart[0] = "SLD";
      // Spaces become %20 so the file name stays a single token between the command and the layer
      // list.
      cmdPart[1] = fileName.Replace(" ", "%20");
      for (int i = 0; i < layerIDs.Length; i++)
        cmdPart[i + 2] = layerIDs[i].ToString();
      return sendMessage(cmdPart);
    }
    public bool StillClear(params int[] layerIDs)
    {
      string[] cmdPart = new string[layerIDs.Length + 1];
      cmdPart[0] = "SCL";
      for (int i = 0; i < layerIDs.Length; i++)
        cmdPart[i + 1] = layerIDs[i].ToString();
      return sendMessage(cmdPart);
    }
    public bool BackgroundLoad(string fileName, int pixelSpaceID, MixerBus bus)
    {
      // Program is sent as 1 and any other bus as 0.
      return sendMessage("BLD", fileName.Replace(" ", "%20"), pixelSpaceID.ToString(), bus == MixerBus.Program ? "1" : "0");
    }
    public bool BackgroundTransition()
    {
      return sendMessage("BTR");
    }
    public bool BackgroundTransition(int duration)
    {
      return sendMessage("BTR", duration.ToString());
    }
    public bool BorderAdjust(int layerID, int size, FENVAVEL.Drawing.Color color, int hBevel, int vBevel, int insideSoftness)
    {
      // The BorderAdjust overloads drop trailing values, sending shorter KBD commands. Color goes
      // out as three separate R, G and B tokens.
      return sendMessage("KBD", layerID.ToString(), size.ToString(), color.R.ToString(), color.G.ToString(), color.B.ToString(), hBevel.ToString(), vBevel.ToString(), insideSoftness.ToString());
    }
    public bool BorderAdjust(int layerID, int size, FENVAVEL.Drawing.Color color, int hBevel, int vBevel)
    {
      return sendMessage("KBD", layerID.ToString(), size.ToString(), color.R.ToString(), color.G.ToString(), color.B.ToString(), hBevel.ToString(), vBevel.ToString());
    }
    public bool BorderAdjust(int layerID, int size, FENVAVEL.Drawing.Color color, int hBevel)
    {
      return sendMessage("KBD", layerID.ToString(), size.ToString(), color.R.ToString(), color.G.ToString(), color.B.ToString(), hBevel.ToString());
    }
    public bool BorderAdjust(int layerID, int size, FENVAVEL.Drawing.Color color)
    {
      return sendMessage("KBD", layerID.ToString(), size.ToString(), color.R.ToString(), color.G.ToString(), color.B.ToString());
    }
    public bool BorderAdjust(int layerID, int size)
    {
      return sendMessage("KBD", layerID.ToString(), size.ToString());
    }
    public bool ShadowAdjust(int layerID, int hPosition, int vPosition, int size, int transparency, int softness)
    {
      // Like BorderAdjust, each shorter ShadowAdjust overload sends only the leading KSH fields.
      return sendMessage("KSH", layerID.ToString(), hPosition.ToString(), vPosition.ToString(), size.ToString(), transparency.ToString(), softness.ToString());
    }
    public bool ShadowAdjust(int layerID, int hPosition, int vPosition, int size, int transparency)
    {
      return sendMessage("KSH", layerID.ToString(), hPosition.ToString(), vPosition.ToString(), size.ToString(), transparency.ToString());
    }
    public bool ShadowAdjust(int layerID, int hPosition, int vPosition, int size)
    {
      return sendMessage("KSH", layerID.ToString(), hPosition.ToString(), vPosition.ToString(), size.ToString());
    }
    public bool ShadowAdjust(int layerID, int hPosition, int vPosition)
    {
      return sendMessage("KSH", layerID.ToString(), hPosition.ToString(), vPosition.ToString());
    }
    public bool ShadowAdjust(int layerID, int hPosition)
    {
      return sendMessage("KSH", layerID.ToString(), hPosition.ToString());
    }
    /// <summary>
    /// Wire layout is KSZ, the horizontal size, then the layers.
    /// </summary>
    public bool SizeAdjust(int hSize, params int[] layerIDs)
    {
      string[] cmdPart = new string[layerIDs.Length + 2];
      cmdPart[0] = "KSZ";
      cmdPart[1] = hSize.ToString();
      for (int i = 0; i < layerIDs.Length; i++)
        cmdPart[2 + i] = layerIDs[i].ToString();
      return sendMessage(cmdPart);
    }
    /// <summary>
    /// Parameters take vPos first, but the command sends hPos before vPos, after the 0/1 absolute
    /// flag.
    /// </summary>
    public bool PositionAdjust(int vPos, int hPos, bool absolute, params int[] layerIDs)
    {
      string[] cmdPart = new string[layerIDs.Length + 4];
      cmdPart[0] = "KPS";
      
      cmdPart[1] = absolute ? "0" : "1";
      cmdPart[2] = hPos.ToString();
      cmdPart[3] = vPos.ToString();
      for (int i = 0; i < layerIDs.Length; i++)
        cmdPart[4 + i] = layerIDs[i].ToString();
      return sendMessage(cmdPart);
    }
    /// <summary>
    /// Same ordering as KPS, with hSize added as the fifth token before the layer list.
    /// </summary>
    public bool SizeAndPositionAdjust(int vPos, int hPos, int hSize, bool absolute, params int[] layerIDs)
    {
      string[] cmdPart = new string[layerIDs.Length + 5];
      cmdPart[0] = "LSP";
      cmdPart[1] = absolute ? "0" : "1";
      cmdPart[2] = hPos.ToString();
      cmdPart[3] = vPos.ToString();
      cmdPart[4] = hSize.ToString();
      for (int i = 0; i < layerIDs.Length; i++)
        cmdPart[5 + i] = layerIDs[i].ToString();
      return sendMessage(cmdPart);
    }
    public bool Crop(float left, float right, float top, float bottom, params int[] layerIDs)
    {
      string[] cmdPart = new string[layerIDs.Length + 5];
      cmdPart[0] = "CRP";
      cmdPart[1] = left.ToString(CultureInfo.InvariantCulture);
      cmdPart[2] = right.ToString(CultureInfo.InvariantCulture);
      cmdPart[3] = top.ToString(CultureInfo.InvariantCulture);
      cmdPart[4] = bottom.ToString(CultureInfo.InvariantCulture);
      for (int i = 0; i < layerIDs.Length; i++)
        cmdPart[5 + i] = layerIDs[i].ToString();
      return sendMessage(cmdPart);
    }
    public bool SourceApply(string name, params int[] layerIDs)
    {
      string[] cmdPart = new string[layerIDs.Length + 2];
      cmdPart[0] = "SRA";
      cmdPart[1] = name.Replace(" ", "%20");
      for (int i = 0; i < layerIDs.Length; i++)
        cmdPart[i + 2] = layerIDs[i].ToString();
      return sendMessage(cmdPart);
    }
    /// <summary>
    /// With no layer tokens, the command carries only the id.
    /// </summary>
    public bool FreezeKeyExecute(int id)
    {
      string[] cmdPart = new string[2];
      cmdPart[0] = "FKR";
      cmdPart[1] = id.ToString();
      return sendMessage(cmdPart);
    }
    public bool FreezeKeyExecute(int id, params int[] layerIDs)
    {
      string[] cmdPart = new string[layerIDs.Length + 2];
      cmdPart[0] = "FKR";
      cmdPart[1] = id.ToString();
      for (int i = 0; i < layerIDs.Length; i++)
        cmdPart[i + 2] = layerIDs[i].ToString();
      return sendMessage(cmdPart);
    }

    /// <summary>
    /// Adjusts the aspect ratio for the specified layerIDs
    /// </summary>
    /// <param name="adjustType">Specify how to interpret the aspectRatio that is passed in</param>
    /// <param name="aspectRatio">New AR for KF0,        Amount to change AR by,          How much to change total AR by</param>
    /// <param name="layerIDs">Layers to adjust</param>
    public bool AspectRatioOffset(AspectRatioAdjustType adjustType, float aspectRatio, params int[] layerIDs)
    {
      string aspectCmd;
      if (adjustType == AspectRatioAdjustType.OffsetKeyframeAR)
        aspectCmd = "a";
      else if (adjustType == AspectRatioAdjustType.SetKeyframeAR)
        aspectCmd = "o";
      else if (adjustType == AspectRatioAdjustType.SetWindowTotalAR)
        aspectCmd = "t";
      else
        return false;
        
      string[] cmdPart = new string[layerIDs.Length + 3];
      cmdPart[0] = "ARO";
      cmdPart[1] = aspectCmd;
      // Floats are formatted with the invariant culture, so the host receives "1.5" rather than
      // "1,5" in any locale. The same applies to CRP, ILA and ZPA.
      cmdPart[2] = aspectRatio.ToString(CultureInfo.InvariantCulture);
      for (int i = 0; i < layerIDs.Length; i++)
        cmdPart[i + 3] = layerIDs[i].ToString();
      return sendMessage(cmdPart);
    }
    /// <summary>
    /// Hue is an integer, while brightness, contrast and saturation go out as invariant-culture
    /// floats.
    /// </summary>
    public bool InputLevelAdjust(float brightness, float contrast, int hue, float saturation, params int[] layerIDs)
    {
      string[] cmdPart = new string[layerIDs.Length + 5];
      cmdPart[0] = "ILA";
      cmdPart[1] = brightness.ToString(CultureInfo.InvariantCulture);
      cmdPart[2] = contrast.ToString(CultureInfo.InvariantCulture);
      cmdPart[3] = hue.ToString();
      cmdPart[4] = saturation.ToString(CultureInfo.InvariantCulture);
      for (int i = 0; i < layerIDs.Length; i++)
        cmdPart[5 + i] = layerIDs[i].ToString();
      return sendMessage(cmdPart);
    }
    /// <summary>
    /// When disabled, clip and gain are sent as 0 whatever the caller passed. The layer list is
    /// still sent.
    /// </summary>
    public bool InputLuminanceKey(bool enabled, int clip, int gain, params int[] layerIDs)
    {
      string[] cmdPart = new string[layerIDs.Length + 4];
      cmdPart[0] = "ILK";
      cmdPart[1] = enabled ? "1" : "0";
      cmdPart[2] = (enabled ? clip : 0).ToString();
      cmdPart[3] = (enabled ? gain : 0).ToString();
      for (int i = 0; i < layerIDs.Length; i++)
        cmdPart[4 + i] = layerIDs[i].ToString();
      return sendMessage(cmdPart);
    }
    public bool InputColorKey(bool enabled, FENVAVEL.Drawing.Color color, FENVAVEL.Drawing.Color range, int gain, params int[] layerIDs)
    {
      // When disabled, both colors are replaced by Color.Empty and gain by 0, so the three
      // 0/1-independent fields carry fixed values.
      if (!enabled)
      {
        color = FENVAVEL.Drawing.Color.Empty;
        range = FENVAVEL.Drawing.Color.Empty;
        gain = 0;
      }
      // 9 fixed tokens: ICK, the flag, three color components, three range components and gain.
      // Layers start at index 9.
      string[] cmdPart = new string[layerIDs.Length + 2 + 3 + 3 + 1];
      cmdPart[0] = "ICK";
      cmdPart[1] = enabled ? "1" : "0";
      cmdPart[2] = color.R.ToString();
      cmdPart[3] = color.G.ToString();
      cmdPart[4] = color.B.ToString();
      cmdPart[5] = range.R.ToString();
      cmdPart[6] = range.G.ToString();
      cmdPart[7] = range.B.ToString();
      cmdPart[8] = gain.ToString();
      for (int i = 0; i < layerIDs.Length; i++)
        cmdPart[9 + i] = layerIDs[i].ToString();
      return sendMessage(cmdPart);
    }
    public bool LayerAssignPixelSpace(int pixelSpaceID, bool makeVisible, params int[] layerIDs)
    {
      string[] cmdPart = new string[layerIDs.Length + 3];
      cmdPart[0] = "LAP";
      cmdPart[1] = pixelSpaceID.ToString();
      cmdPart[2] = makeVisible ? "1" : "0"; 
      for (int i = 0; i < layerIDs.Length; i++)
        cmdPart[3 + i] = layerIDs[i].ToString();
      return sendMessage(cmdPart);
    }

    /// <summary>
    /// A page of -1 tells the two-argument overload to leave the page token out of RRL altogether.
    /// </summary>
    public SortedList<int, string> RequestRegisterList(Calrevel.Common.RegTypes registerType)
    {
      return RequestRegisterList(registerType, -1);
    }

    /// <summary>
    /// The body is a count followed by register/name pairs, with %20 decoded in names. A failed
    /// exchange returns an empty list, not null.
    /// </summary>
    public SortedList<int, string> RequestRegisterList(Calrevel.Common.RegTypes registerType, int page)
    {
      UdpCommandResponse result;
      string message;
      if (page == -1)
        result = retrieveMessage(out message, "RRL", (int)registerType);
      else
        result = retrieveMessage(out message, "RRL", (int)registerType, page);

      if (result == UdpCommandResponse.Success)
      {
        string[] values = message.Split(new char[] { ' ' });
        // int.Parse throws on a non-numeric count or register number, and nothing in this method
        // catches it.
        int count = int.Parse(values[0]);
        // Example: "3 1 A 2 B" has (5-1)/2 = 2 pairs, which is less than 3, so a warning is logged
        // and an empty list returned. A negative count is rejected the same way.
        if (count < 0 || (values.Length - 1) / 2 < count)
        {
          TraceQueue.Warn(this, "Register list response does not contain the number of entries it declares");
          return new SortedList<int, string>();
        }
        SortedList<int, string> reg = new SortedList<int, string>(count);
        int pos = 1;
        for (int i = 0; i < count; i++)
        {
          int regNum = int.Parse(values[pos++]);
          string name = values[pos++].Replace("%20", " ");
          reg.Add(regNum, name);
        }
        return reg;
      }
      else
      {
        return new SortedList<int, string>();
      }
    }

    /// <summary>
    /// One entry of a DSL reply. Each entry fills exactly six reply tokens in field order.
    /// </summary>
    public class SourceDetail
    {
      public int RegisterID;
      public string Name;
      public int HActive;
      public int VActive;
      /// <summary>
      /// Null when the host sends -1 for the connector. Any other integer is cast to ConnectorType.
      /// </summary>
      public ConnectorType? Connector;
      public string Thumbnail;
    }    

    /// <summary>
    /// The body is a count followed by six tokens per source. Returns null on a failed exchange or
    /// a short reply.
    /// </summary>
    public List<SourceDetail> RequestSourceDetails()
    {
      string message;
      UdpCommandResponse r = retrieveMessage(out message, "DSL");
      if (r == UdpCommandResponse.Success)
      {
        List<SourceDetail> values = new List<SourceDetail>();
        string[] parts = message.Split(cmdDelimeter);
        
        int sourceCount = int.Parse(parts[0]);
        // Example: a count of 2 needs at least 13 tokens, since (13-1)/6 = 2. With 12 tokens,
        // (12-1)/6 = 1, so the reply is rejected.
        if (sourceCount < 0 || (parts.Length - 1) / 6 < sourceCount)
        {
          TraceQueue.Warn(this, "Source detail response does not contain the number of entries it declares");
          return null;
        }
        // i starts at 0 and is pre-incremented, so the first field read is parts[1], just after
        // the count.
        int i = 0;
        for (int n = 0; n < sourceCount; n++)
        {
          SourceDetail detail = new SourceDetail();
          detail.RegisterID = int.Parse(parts[++i]);
          detail.Name = stringDecode(parts[++i]);
          detail.HActive = int.Parse(parts[++i]);
          detail.VActive = int.Parse(parts[++i]);
          int connectorVal = int.Parse(parts[++i]);
          if (connectorVal == -1)
            detail.Connector = null;
          else
            detail.Connector = (ConnectorType)connectorVal;

          detail.Thumbnail = stringDecode(parts[++i]);
          values.Add(detail);
        }
        return values;
      }
      else
        return null;
    }

    /// <summary>
    /// Each token is one name with %20 decoded. A failed exchange gives an empty array.
    /// </summary>
    public string[] RequestSourceNames()
    {
      string message;
      UdpCommandResponse r = retrieveMessage(out message, "RSN");
      if (r == UdpCommandResponse.Success)
      {
        string[] values = message.Split(new char[] { ' ' });
        for (int i = 0; i < values.Length; i++)
          values[i] = values[i].Replace("%20", " ");
        return values;
      }
      else
      {
        return new string[0];
      }
    }

    /// <summary>
    /// Returns -1 both for a failed exchange and for a body that is not an integer.
    /// </summary>
    public int RequestLayerCount()
    {
      string msg;
      UdpCommandResponse result = retrieveMessage(out msg, "RLC");
      if (result == UdpCommandResponse.Success)
      {
        int count;
        if (int.TryParse(msg, out count))
          return count;
        else
        {

          TraceQueue.Warn(this, "Successfully retrieved message, but failed to parse layer count from response");
        }
      }
      return -1;
    }

    public UdpCommandResponse RequestAspectRatio(string sourceName, out float aspectRatio)
    {
      // 1.33 is what the caller sees when the exchange fails.
      aspectRatio = 1.33F;
      if (sourceName == null || sourceName.Length == 0)
        return UdpCommandResponse.ArgValue;

      UdpCommandResponse result = retrieveMessage(out string message, "RAR", sourceName.Replace(" ", "%20"));
      if (result == UdpCommandResponse.Success)
      {
        // If the body is not a float, TryParse overwrites the default with 0 before
        // ResponseParsingFailed is returned.
        if (float.TryParse(message, out aspectRatio))
        {
          return UdpCommandResponse.Success;
        }
        else
        {

          TraceQueue.Warn(this, "Successfully retrieved message, but failed to parse aspect ratio from response");
          return UdpCommandResponse.ResponseParsingFailed;
        }
      }
      return result;
    }
    public bool Freeze(bool freeze, params int[] layerIDs)
    {
      // Null returns false, but an empty list returns true without sending anything.
      if (layerIDs == null)
        return false;

      if (layerIDs.Length == 0)
        return true;

      List<string> values = new List<string>();
      values.Add("FRZ");
      values.Add(freeze ? "1" : "0");
      for (int i = 0; i < layerIDs.Length; i++)
        values.Add(layerIDs[i].ToString());

      return sendMessage(values.ToArray());
    }

    /// <summary>
    /// Wire layout is SLR, pixel space, the 1/0 clear flag, the reserved-layer count, the reserved
    /// layers, then each slide's ToString. The count lets the host tell where the slides begin.
    /// </summary>
    public bool SlideLayoutRecall(bool clearAllLayers, int pixelSpaceID, List<int> reservedLayers, params SlideLayoutEntry[] slides)
    {      
      List<string> values = new List<string>();
      values.Add("SLR");
      values.Add(pixelSpaceID.ToString());
      values.Add(clearAllLayers ? "1" : "0");
      values.Add(reservedLayers == null ? "0" : reservedLayers.Count.ToString());
      if (reservedLayers != null)
      {
        for (int i = 0; i < reservedLayers.Count; i++)
          values.Add(reservedLayers[i].ToString());
      }
      if (slides != null)
      {
        for (int i = 0; i < slides.Length; i++)
          values.Add(slides[i].ToString());
      }
      return sendMessage(values.ToArray());      
    }    

    /// <summary>
    /// Sends a "PPE" parallel processing enable command to the host
    /// </summary>
    /// <param name="result">The result returned in the message.  Could be an empty string, or your unserialized Syrovio configuration.</param>
    public UdpCommandResponse SetParallelConfiguration(Calrevel.Common.SyrovioConfiguration configuration, out string result)
    {      
      // The configuration is serialised to XML and sent as the token after PPE. The reply body is
      // returned through result.
      string[] values = new string[]
      {
        "PPE",        
        new XmlSerializer().SerializeToXml(configuration, null).ToString()
      };      
      return retrieveMessage(out result, values);
    }

    /// <summary>
    /// One frame record from an RFI reply. Fields the host leaves blank or malformed are kept as
    /// defaults rather than rejecting the record.
    /// </summary>
    public class FrameInformation
    {
      public int FrameID;
      public Guid FrameGuid; // Unique identifier for the frame
      public HardwareModel Model;
      public int ModelRevision;
      public int InputCount;
      public int OutputCount;
      public int LayerCount;
      public IPAddress IPAddress; // IP of the frame
      public Version Version; // Software version of the host application

      /// <summary>
      /// True only when the frame's address token parsed as an IP address.
      /// </summary>
      public bool IsNetworkAccessible { get { return IPAddress != null; } }
    }

    /// <summary>
    /// The body starts with three header tokens: a frame id, the number of records and the number
    /// of tokens per record. Records follow back to back, and at least 9 tokens of each are read.
    /// infos is never null, even on failure.
    /// </summary>
    public (UdpCommandResponse, List<FrameInformation>) RequestFrameInformation()
    {
      UdpCommandResponse response = retrieveMessage(out string message, "RFI");

      List<FrameInformation> infos = new List<FrameInformation>();
      if (response == UdpCommandResponse.Success)
      {
        string[] values = message.Split(cmdDelimeter);
        if (values.Length < 3)
          return (UdpCommandResponse.ResponseParsingFailed, infos);
        int i = 0;
        string desiredFrameID = values[i++];
        int versionLen = int.Parse(values[i++]);
        int frameInformationLen = int.Parse(values[i++]);
        // A record size below 1 could never advance the index, so the reply is rejected.
        if (versionLen < 0 || frameInformationLen < 1)
          return (UdpCommandResponse.ResponseParsingFailed, infos);

        // Iterate over the frames
        for (int j = 0; j < versionLen; j++)
        {
          // Checked before each record, so a reply too short for the declared count fails with the
          // records parsed so far still in infos.
          if (i < 0 || values.Length - i < 9)
            return (UdpCommandResponse.ResponseParsingFailed, infos);
          int startIndex = i;
          FrameInformation info = new FrameInformation();
          info.FrameID = int.Parse(values[i++]);          
          string guidString = values[i++];
          
          /// Added in 513 for networking capable frames
          string modelString = values[i++];          
          info.ModelRevision = int.Parse(values[i++]);
          info.InputCount = int.Parse(values[i++]);
          info.OutputCount = int.Parse(values[i++]);
          info.LayerCount = int.Parse(values[i++]);                    
          string ipString = values[i++].Trim();

          string versionString = values[i++].Trim();
          
          // Parse Guid, default to empty if blank or invalid
          Guid guid;
          if (string.IsNullOrWhiteSpace(guidString) || !Guid.TryParse(guidString, out guid))
          {
            guid = Guid.Empty;
          }
          info.FrameGuid = guid;
          
          // Parse Model, default to Unknown if blank or invalid
          HardwareModel hardwareModel;
          // Enum.TryParse accepts a member name or a number. A blank or unknown value becomes
          // HardwareModel.Unknown.
          if (!Enum.TryParse(modelString, out hardwareModel))
          {
            hardwareModel = HardwareModel.Unknown;
          }
          info.Model = hardwareModel;
          
          // Parse IP address, default to null if blank or invalid
          IPAddress ipAddress;
          if (string.IsNullOrWhiteSpace(ipString) || !IPAddress.TryParse(ipString, out ipAddress))
          {
            ipAddress = null;
          }
          info.IPAddress = ipAddress;
          
          // Parse Version, default to null if blank or invalid
          Version softwareVersion;
          if (string.IsNullOrWhiteSpace(versionString.ToString()) || !Version.TryParse(versionString.ToString(), out softwareVersion))
          {
            softwareVersion = null;
          }
          info.Version = softwareVersion;
          
          infos.Add(info);
          // Advancing by the declared record size, not by the 9 tokens read, skips any extra
          // fields the host puts in a record. Example: size 11 puts the records at tokens 3 and
          // 14.
          i = startIndex + frameInformationLen;
        }
      }
      return (response, infos);
    }

    #endregion

    #region Private methods

    /// <summary>
    /// Returns true only for a final Success. Header, timeouts and every error code become false,
    /// and the reply body is discarded.
    /// </summary>
    private bool sendMessage(params object[] values)
    {
      string message;

      return retrieveMessage(out message, values) == UdpCommandResponse.Success;
    }

    /// <summary>
    /// Uses a 100 ms receive timeout. An int as the first token would bind to the timeout overload
    /// below instead, so numeric tokens must follow a command string.
    /// </summary>
    private UdpCommandResponse retrieveMessage(out string response, params object[] values)
    {
      return this.retrieveMessage(out response, 100, values);
    }

    /// <summary>
    /// Long replies arrive in parts. Each SuccessWithContinuation body is "token data", and the
    /// next part is fetched by sending "RCM token". Example: body "7 abc", then a Success body
    /// "def", gives response "abcdef".
    /// </summary>
    private UdpCommandResponse retrieveMessage(out string response, int timeout, params object[] values)
    {
      response = string.Empty;
      UdpCommandResponse result = this.tryRetrieveMessage(out string engineResponse, timeout, values);

      while (result == UdpCommandResponse.SuccessWithContinuation && engineResponse != null)
      {
        // The split is capped at 2, so the continuation data keeps its own spaces.
        string[] resp = engineResponse.Split(cmdDelimeter, 2);
        if (resp.Length > 1 && resp[1] != null)
          response += resp[1];
        result = this.tryRetrieveMessage(out engineResponse, timeout, "RCM " + resp[0]);
      }

      if (result != UdpCommandResponse.Success)
        TraceQueue.Debug(this, "The following error was returned from the host: " + result.ToString());
      // The last body is appended whatever the final result, so a failed continuation still
      // returns the parts gathered so far.
      if (engineResponse != null)
        response += engineResponse;

      return result;
    }

    /// <summary>
    /// Attempts to send the message up to three times if needed for reliability.
    /// </summary>
    private UdpCommandResponse tryRetrieveMessage(out string response, int timeout, params object[] values)
    {
      response = string.Empty;
      UdpCommandResponse messageResponse = UdpCommandResponse.Unknown;
      // Any result other than Success or SuccessWithContinuation triggers another full send and
      // receive, including error codes the host actually returned. The last result is kept after
      // three tries.
      for (int i = 0; i < 3; i++)
      {
        messageResponse = this._retrieveMessage(out response, timeout, values);
        if (messageResponse == UdpCommandResponse.Success || messageResponse == UdpCommandResponse.SuccessWithContinuation)
        {
          break;
        }
      }

      return messageResponse;
    }

    private bool _sendMessage(params object[] values)
    {
      // string.Join calls ToString on each value, so ints and strings can be mixed in one command.
      string msg = string.Join(" ", values);
      try
      {
        if (udp != null)
        {
          // The header is added here, so callers of _sendMessage deal only in plain command text.
          byte[] data = getMessage(msg);
          udp.Send(data, 0, data.Length, SocketFlags.None);
          return true;
        }
        else
        {
          return false;
        }
      }
      catch (Exception ex)
      {
        // Exceptions are logged with the full command text and turned into false, which
        // _retrieveMessage reports as FailedToSend.
        TraceQueue.Error(this, ex, ex.GetType().Name + " occurred while attempting to send UDP message \"" + msg + "\".  Error: " + ex.Message);
        return false;
      }
    }

    /// <summary>
    /// Calling this before a successful Startup, or after Shutdown, returns FailedToSend because
    /// there is no socket.
    /// </summary>
    private UdpCommandResponse _retrieveMessage(out string response, int timeout, params object[] values)
    {
      response = string.Empty;
      // Datagrams already waiting are discarded first, so a late reply to an earlier request is
      // not taken as the reply to this one.
      while (udp != null && udp.Available > 0)
        udp.Receive(this.rxBuffer);

      if (!_sendMessage(values))
        return UdpCommandResponse.FailedToSend;

      int len = -1;

      try
      {
        udp.ReceiveTimeout = timeout;
        udp.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveTimeout, timeout); // seemed to be more reliable at receiving exceptions in specific cases, so additional handling was done here.
        len = udp.Receive(this.rxBuffer);
      }
      catch (Exception e)
      {
        string message = (values == null || values.Length == 0) ? string.Empty : string.Join(" ", values);
        TraceQueue.Debug(this, "{0} in UDP receive for message '{1}': {2}: ", e.GetType().Name, message, e.Message);
        // Every receive exception, not only a real timeout, is reported as ReceiveTimeout, which
        // ServerShutdown reads as host silence.
        return UdpCommandResponse.ReceiveTimeout;
      }

      if (len <= 0)
      {
        TraceQueue.Debug(this, "Receive timed out");
        return UdpCommandResponse.ReceiveTimeout;
      }      
      else
      {
        StringBuilder builder = new StringBuilder(len);
        // Each byte is widened to one char, so the reply is read one byte per character with no
        // multi-byte decoding.
        for (int i = 0; i < len; i++)
          builder.Append((char)this.rxBuffer[i]);

        string serverResponse = builder.ToString();

        // parse the response code and message
        string[] args = serverResponse.Split(cmdDelimeter, 2);
        if (args == null || args.Length == 0)
        {
          TraceQueue.Warn(this, "Failed to receive result code for command. Parsing failed");          
          return UdpCommandResponse.ResponseParsingFailed;
        }
        int result;
        if (!int.TryParse(args[0], out result))
        {
          TraceQueue.Warn(this, "Failed to parse result code from command. Parsing failed");
          return UdpCommandResponse.ResponseParsingFailed;
        }

        if (args.Length > 1 && args[1] != null)      
          response = args[1];
        
        // Any integer is cast to UdpCommandResponse, including values the enum does not define.
        return (UdpCommandResponse)result;
      }
    }

    private byte[] getMessage(string Command)
    {
      // The datagram is a 10-byte header of six fixed ASCII letters and four zero bytes, followed
      // by the command. Example: "SAV" becomes 13 bytes.
      byte[] Result = new byte[10 + Command.Length];
      int index = 0;
      Result[index++] = (byte)'s';
      Result[index++] = (byte)'p';
      Result[index++] = (byte)'y';
      Result[index++] = (byte)'d';
      Result[index++] = (byte)'e';
      Result[index++] = (byte)'r';
      Result[index++] = (byte)'\0';
      Result[index++] = (byte)'\0';
      Result[index++] = (byte)'\0';
      Result[index++] = (byte)'\0';
      // Each char keeps only its low eight bits, mirroring the one-byte-per-char decoding of
      // replies.
      for (int i = 0; i < Command.Length; i++)
        Result[index++] = (byte)Command[i];
      return Result;
    }

    /// <summary>
    /// Null or empty text becomes an empty string, and spaces become %20 so the text stays one
    /// token.
    /// </summary>
    protected string stringEncode(string text)
    {
      if (string.IsNullOrEmpty(text))
        return string.Empty;
      else
        return text.Replace(" ", "%20");
    }

    /// <summary>
    /// Reverses stringEncode. Null or empty input becomes an empty string rather than null.
    /// </summary>
    protected string stringDecode(string text)
    {
      if (string.IsNullOrEmpty(text))
        return string.Empty;
      else
        return text.Replace("%20", " ");
    }
    #endregion


    #region Static methods

    /// <summary>
    /// Executes a request to the TitanServer and retrieves a value
    /// </summary>
    /// <typeparam name="T">The type associated with the return value. Can be a bare type, a tuple type, or other complex type.</typeparam>
    /// <param name="serverIP">The IP address associated with the server</param>
    /// <param name="requestFunc">The function the sends the request to the server and returns the response. This function should provide the success result of the operation.</param>
    /// <param name="throwExceptions">True to allow exceptions from this method to propagate up the call stack. Default is false</param>
    /// <returns>Returns a tuple containing the requested value and a string error message. The error message is null if all operations are successfull</returns>
    public static (T Result, UdpCommandResponse? ServerResponse, string ErrorMessage) Request<T>(IPAddress serverIP, Func<ClientUdpInterface, (UdpCommandResponse, T)> requestFunc, bool throwExceptions = false)
    {
      // A throwaway client is created for this single request, so calls made this way share no
      // socket or state.
      var clientUDP = new ClientUdpInterface();
      try
      {
        if (!clientUDP.Startup(serverIP))
          return (default, default, "Failed to connect to server");

        var result = requestFunc(clientUDP);
        // On a failed command, ServerResponse is null, not the failing code; the code appears only
        // in the message. Example: (ReceiveTimeout, x) gives (default, null, "Command failed with
        // response: ReceiveTimeout").
        if (result.Item1 != UdpCommandResponse.Success)
          return (default, default, $"Command failed with response: {result.Item1}");

        // ServerResponse is set only on success, where it is always Success.
        return (result.Item2, result.Item1, null);
      }
      catch (Exception ex)
      {
        if (throwExceptions) throw;
        return (default, default, $"{ex.GetType().Name} occurred: {ex.Message}");
      }
      finally
      {
        // Runs on every path, including a rethrown exception, so the temporary socket is always
        // closed.
        clientUDP.Shutdown();
      }
    }

    /// <summary>
    /// Executes a request to the TitanServer
    /// </summary>
    /// <param name="serverIP">The IP address associated with the server</param>
    /// <param name="requestFunc">The function the sends the request to the server. This function should provide the success result of the operation.</param>
    /// <param name="throwExceptions">True to allow exceptions from this method to propagate up the call stack. Default is false</param>
    /// <returns>Returns a boolean value indicating whether the request was successfull, and a string error message. The error message is null if all operations are successfull</returns>
    public static (bool success, string errorMessage) Send(IPAddress serverIP, Func<ClientUdpInterface, bool> requestFunc, bool throwExceptions = false)
    {
      // Same one-shot pattern as Request, for calls that report only a bool.
      var clientUDP = new ClientUdpInterface();
      try
      {
        if (!clientUDP.Startup(serverIP))
          return (false, "Failed to connect to server");

        bool requestResult = requestFunc(clientUDP);
        // The error text holds the bool itself, so a failed call reports "Command failed with
        // response: False".
        if (!requestResult)
          return (requestResult, $"Command failed with response: {requestResult}");

        return (requestResult, null);
      }
      catch (Exception ex)
      {
        if (throwExceptions) throw;
        return (false, $"{ex.GetType().Name} occurred: {ex.Message}");
      }
      finally
      {
        clientUDP.Shutdown();
      }
    }

    #endregion
  }
}
