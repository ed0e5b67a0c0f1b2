using FENVAVEL.Logging;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using Calrevel.Peripherals.Transports;

namespace Calrevel.Peripherals.Routers
{
  /// <summary>
  /// Abstract base that every router type derives from; only concrete types with a public
  /// parameterless constructor can be built by Create.
  /// </summary>
  public abstract class RouterBase 
  {
    #region Members

    protected SortedList<int, Calrevel.Common.RouterPatch> patch = new SortedList<int, Calrevel.Common.RouterPatch>();

    public SortedList<int, Calrevel.Common.RouterPatch> Patch
    {
      get { return patch; }
      set { patch = value; }
    }

    // Keep a static list of the loaded types, because it's most effecient this way, creating them upon startup.
    // The activator required reflection, so if the types are held, the activator class doesn't fire.
    protected static SortedList<string, Type> loadedRouters;


    //Router crosspoint list static variable locked for edition
    private object outputListLock = new object();

    /// <summary>
    /// Size of the crosspoint and stack arrays, so it is also the ceiling for the Inputs and
    /// Outputs setters.
    /// </summary>
    public const int MaxRouterOutputs = 2048; //Has to be updated if it's changed in Strings Enums
    public const int MinRouterOutputs = 1;

    //Crosspoints stratch list
    private readonly short[] crosspoints = new short[MaxRouterOutputs];

    //Settings interface
    protected bool isStacking = false;
    protected short[] stackList = new short[MaxRouterOutputs];
    protected StringBuilder cmdStack;

    protected int msDelayAfterCommand = 0;

    private string transportType;
    private string name;
    private FENVAVEL.Data.ConnectorType connectorType;
    private int inputs = MaxRouterOutputs;
    private int outputs = MaxRouterOutputs;
    private int downstreamRouterID = -1;

    protected ITransport transport;
    protected bool isVirtual;

    protected DateTime lastConnectionActivity;
    private InactivityTimerMode inactivityTimeoutMode = InactivityTimerMode.RaiseOnTimeElapsedSinceLastMessage;
    private TimeSpan inactivityTimeout = TimeSpan.Zero;
    private Timer inactivityTimer;

    #endregion

    #region Constructors

    /// <summary>
    /// If descended classes define two constructors, one with no parameters and one with an IPEndpoint
    /// then the GetRouterBoxByName function of RouterProviderEthernet will create instances and
    /// return them as RouterBase's (abstract) which is a huge plus.
    /// </summary>
    public RouterBase()
    {
      // -1 marks an output with no known input, both in the live crosspoints and in the stack.
      for (int i = 0; i < MaxRouterOutputs; i++)
      {
        crosspoints[i] = stackList[i] = -1;
      }
    }

    #endregion

    #region Transport Methods

    /// <summary>
    /// If a RouterDisconnector component was added to a project, it will set
    /// the isVirtual property to false prior to calling SendStack. SendStack will then
    /// call this method. The class is to call its initializeTransport method, which
    /// will initialize the transport property. This operation may or may not also include building and
    /// sending any specific commands that are in the stack.
    /// </summary>
    /// <param name="isVirtual"></param>
    public void Startup(bool isVirtual)
    {
      // Releases any transport left over from a previous Startup before a new one is created.
      Shutdown();

      this.isVirtual = isVirtual;
      // In virtual mode no transport is built, and Transmit and Retrieve return true without
      // sending anything.
      if (!isVirtual)
        initializeTransport();
    }

    /// <summary>
    /// This method can be called by this base type or the consuming code and should instantiate transport.
    /// </summary>
    /// <returns>Returns false if no specific handler code is provided OR something goes wrong.</returns>
    protected virtual bool initializeTransport()
    {
      TraceQueue.Warn(this, "No transport initialization handler is specified for the current router type.");
      return false;
    }

    /// <summary>
    /// Consuming code may call this to initialize and start up a Telnet socket transport.
    /// </summary>
    /// <param name="delayAfterInitialize">Some devices need a delay after network link is up before you can send specific commands. Defaults to 10 ms.</param>
    /// <returns>Returns false if something goes wrong performing the requested action.</returns>
    protected virtual bool initializeTelnetTransport(int delayAfterInitialize = 10)
    {
      try
      {
        // Only types that implement ITelnetRouter can use this; any other type gets false with no
        // warning logged.
        var port = this as ITelnetRouter;
        if (port == null) return false;

        if (!IPAddress.TryParse(port.RemoteIP, out IPAddress dest))
        {
          TraceQueue.Warn(this, "Invalid remote IP: " + port.RemoteIP);
          return false;
        }

        this.transport = new TelnetSocket(
          new IPEndPoint(dest, port.RemotePort))
        {
          DelayAfterInitialize = delayAfterInitialize
        };
        // The result depends on the link actually coming up, not just on the endpoint being valid.
        return transport.Startup();
      }
      catch (Exception ex)
      {
        TraceQueue.Warn(this, "Exception initializing transport: " + ex.Message);
        return false;
      }
    }

    /// <summary>
    /// Consuming code may call this to initialize and start up a TCP socket transport.
    /// </summary>
    /// <param name="delayAfterInitialize">Some devices need a delay after network link is up before you can send specific commands. Defaults to 10 ms.</param>
    /// <returns>Returns false if something goes wrong performing the requested action.</returns>
    protected virtual bool initializeTCPTransport(int delayAfterInitialize = 10)
    {
      try
      {
        var port = this as IPRouter;
        if (port == null) return false;

        if (!IPAddress.TryParse(port.RemoteIP, out IPAddress dest))
        {
          TraceQueue.Warn(this, "Invalid remote IP: " + port.RemoteIP);
          return false;
        }

        this.transport = new TCPSocket(
          new IPEndPoint(dest, port.RemotePort))
        {
          DelayAfterInitialize = delayAfterInitialize
        };
        return transport.Startup();
      }
      catch (Exception ex)
      {
        TraceQueue.Warn(this, "Exception initializing transport: " + ex.Message);
        return false;
      }
    }

    /// <summary>
    /// This method executes when a RouterDisconnector component is driven true.
    /// If this is a real routerbox, then the transport will need to be disconnected and disposed.
    /// </summary>
    public virtual void Shutdown()
    {
      TraceQueue.Info(this, "Shutting down router instance.");
      if (this.transport != null)
      {
        this.transport.Shutdown();
        this.transport = null;
      }
    }

    #endregion

    #region Properties

    public short[] Crosspoints { get { return crosspoints; } }
    public string TransportType
    {
      get { return transportType; }
      set { transportType = value; }
    }
    public int Inputs
    {
      get { return inputs; }
      set
      {
        // Values above 2048 are clamped to 2048, negatives become 1, and zero is kept as given.
        if (value > MaxRouterOutputs) inputs = MaxRouterOutputs;
        else if (value < 0) inputs = 1;
        else inputs = value;
      }
    }
    public int Outputs
    {
      get { return outputs; }
      set
      {
        if (value > MaxRouterOutputs) outputs = MaxRouterOutputs;
        else if (value < 0) outputs = 1;
        else outputs = value;
      }
    }
    public int DownstreamRouterID
    {
      get { return downstreamRouterID; }
      set { downstreamRouterID = value; }
    }
    public string Name
    {
      get { return name; }
      set { name = value; }
    }
    public FENVAVEL.Data.ConnectorType ConnectorType
    {
      get { return connectorType; }
      set { connectorType = value; }
    }
    public bool Stackable
    {
      get
      {
        var interfaces = this.GetType().GetInterfaces();
        foreach (var i in interfaces)
        {
          // Matches on the simple interface name only, so an interface with this name in any
          // namespace counts.
          if (i.Name == "IStackingRouter")
            return true;
        }

        return false;
      }
    }

    #endregion

    #region Shared Methods

    /// <summary>
    /// Runs once, before the first static member or instance is used, so loadedRouters is filled
    /// before GetRouterList, GetRouterTypeFromName or Create read it.
    /// </summary>
    static RouterBase()
    {
      // Load all the routers found in our assembly and any custom router files
      // found in the execution directory.
      loadRouterList();
    }

    //NOTE: Added as part of the Generic Router
    public static string[] GetRouterList()
    {
      var list = new string[RouterBase.loadedRouters.Count];
      for (var r = 0; r < RouterBase.loadedRouters.Count; r++)
      {
        // Names come back in the SortedList's key order, not in load order.
        list[r] = RouterBase.loadedRouters.Keys[r];
      }
      return list;
    }

    public static Type GetRouterTypeFromName(string routerName)
    {
      if (loadedRouters.ContainsKey(routerName))
        return loadedRouters[routerName];
      return null;
    }

    public static RouterBase Create(string RouterName)
    {
      try
      {
        // An unknown name throws from the indexer; the catch below turns that into null.
        var t = RouterBase.loadedRouters[RouterName];
        if (t != null)
        {
          // Get a con-struc-tor that has no parameters
          var ci = t.GetConstructor(Type.EmptyTypes);
          // If we got a populated con-struc-tor object, then you can invoke it to get an RouterBase back.
          if (ci != null)
          {
            // The instance is left unstarted; the caller still has to call Startup.
            return (RouterBase)ci.Invoke(new object[0]);
          }
        }
        return null;
      }
      catch (Exception ex)
      {
        TraceQueue.Warn(typeof(RouterBase), "Exception creating router instance: " + ex.Message);
        return null;
      }
    }

    public static void RefreshRouterList()
    {
      // Types found earlier are kept, and only names not already present are added.
      loadRouterList();
    }

    private static void loadRouterList()
    {
      // Creating the list only when it is null lets a refresh add to it instead of replacing it.
      if (loadedRouters == null)
        loadedRouters = new SortedList<string, Type>();

      var assyList = new List<Assembly>();

      // Here we add this assembly because we know it has some
      // of the router types in it.
      assyList.Add(Assembly.GetExecutingAssembly());

      // Allow custom file loads
      // NOTE : There is a bit of a catch ... the dll that you put out here ... 
      // all those other dlls that it references ... will have to be put out here too.  
      // The reason for this is that we are loading files by filename rather than using
      // the load from path method which will attempt to load dependencies.  This is important 
      // because we don't know the paths of other dependencies.
      foreach (var f in Directory.GetFiles(Environment.CurrentDirectory, "CustomRouter_*.dll"))
      {
        try
        {
          var a = Assembly.LoadFile(f);
          if (a != null)
            assyList.Add(a);
        }
        catch (Exception ex)
        {
          var err = string.Format("Failed to load {0}: {1}", Path.GetFileName(f), ex.Message);
          TraceQueue.Error(typeof(RouterBase), err);
        }
      }

      // Scan all the assemblies for any classes that are derived
      // from RouterBase.
      var bt = typeof(RouterBase);
      foreach (var a in assyList)
      {
        try
        {
          var typeName = string.Empty;
          // If GetTypes throws (for example, over a missing dependency), the outer catch logs it
          // and every type in that assembly is skipped.
          foreach (var t in a.GetTypes())
          {
            try
            {
              // Skip the interface, abstract classes and items of the wrong derivation
              if (t.IsAbstract || t.IsInterface || !bt.IsAssignableFrom(t))
                continue;
              // Add the type to the static dictionary under it's name if it's not already there
              if (!loadedRouters.ContainsKey(t.Name))
                loadedRouters.Add(t.Name, t);
            }
            catch (Exception ex)
            {
              TraceQueue.Error(typeof(RouterBase), "Failure in load router type function" + typeName + ": " + ex.Message);
            }
          }
        }
        catch (Exception ex)
        {
          var err = string.Format("{0} occurred while loading types from assembly {1}\r\n\r\n{2}",
            ex.GetType().Name, a.FullName, ex.ToString());
          TraceQueue.Error(typeof(RouterBase), err);
        }
      }
    }

    public static string[] GetValidTransports()
    {
      return new string[] { };
    }
    #endregion

    #region Notifier Stuff

    public delegate void RouterEventHandler(object sender, RouterEventArgs e);
    public event RouterEventHandler OutputChanged;
    public event RouterEventHandler RouterSwitch;
    public event EventHandler CommunicationFailure;

    protected void fireOutputChanged(int Output, int Input)
    {
      var e = new RouterEventArgs();
      e.Input = Input;
      e.Output = Output;
      if (OutputChanged != null)
        OutputChanged(this, e);
    }

    protected void fireCommunicationFailure()
    {
      if (CommunicationFailure != null)
        CommunicationFailure(this, new EventArgs());
    }

    protected void fireRouterSwitch(int Output, int Input)
    {
      var e = new RouterEventArgs();
      e.Input = Input;
      e.Output = Output;
      if (RouterSwitch != null)
        RouterSwitch(this, e);
    }
    #endregion

    #region Public Inteface


    #region Get/Set Routing Crosspoints

    /// <summary>
    /// Takes in an output and returns the input it's mapped to or -1 if the output is out of bounds.
    /// </summary>
    /// <param name="Output"></param>
    /// <returns></returns>
    public virtual int GetOutput(int Output)
    {
      lock (outputListLock)
      {
        if (Output >= 0 && Output < crosspoints.Length)
          return crosspoints[Output];
        return -1;
      }
    }

    /// <summary>
    /// Returns current router crosspoint list
    /// </summary>
    /// <returns></returns>
    public virtual int[] GetOutputs()
    {
      int[] data = new int[outputs];
      lock (outputListLock)
      {
        // Copies only the first Outputs entries under the lock, so the caller gets a snapshot that
        // later switches do not change.
        for (int o = 0; o < outputs; o++)
          data[o] = crosspoints[o];

      }
      return data;
    }

    /// <summary>
    /// This method should be overridden by individual routers. It will be first attempted
    /// when QueryDevice is called.  If either the router class isn't overriding it, or
    /// its behavoir fails when QueryDevice is called, it will revert to an output
    /// by output query.
    /// </summary>
    public virtual bool QueryOutput(int Output)
    {
      return false;
    }

    /// <summary>
    /// Query the router device to get it's current crosspoint list.
    /// This function should not be overridden unless the hardware
    /// can return its entire list in a single query. Instead use QueryOutput
    /// to define the command that will return the routing of a single output.
    /// </summary>
    /// <returns></returns>
    public virtual bool QueryDevice()
    {
      // First, set non existent outputs to -1
      int querySuccess = 0;
      bool querySuccessful = true;
      for (int x = 0; x < MaxRouterOutputs; x++)
      {
        int qData = GetOutput(x);
        //actual output
        if (x < this.Outputs)
        {
          //we stop if we can't query an output
          querySuccessful = QueryOutput(x);
          if (!querySuccessful)
            break;
          querySuccess++;
        }
        //Not an actual output, make sure it's -1
        else
        {
          // Outputs at or beyond Outputs are forced back to -1 so stale routes do not survive a
          // smaller Outputs value.
          if (qData != -1)
            SetOutput(x, -1);
        }
      }
      // True only if every output from 0 to Outputs-1 answered; with Outputs at 0 this is true
      // without any query.
      if (querySuccess == Outputs)
        return querySuccessful;
      else
      {
        string debugMsg = String.Format("Query device failed because only {0} of {1} outputs were queried successfully.", querySuccess, Outputs);
        TraceQueue.Warn(this, debugMsg);
        return false;
      }
    }

    /// <summary>
    /// Set Output stores data to internal crosspoint data structure,
    /// which will later be used for all purpose reading opereations
    /// until device will be queried again.
    /// NOTE : Some commands are sent only if ouput routing changes,
    /// hence why the output/input stored here gets queried before
    /// and after, and if it's changed, RouterStrapped gets fired
    /// if commands are not sent, RouterStrapped doesn't fire off.
    /// </summary>
    /// <param name="Output"></param>
    /// <param name="Input"></param>
    public virtual void SetOutput(int Output, int Input)
    {
      if (Input != GetOutput(Output))
      {
        int prevIn = GetOutput(Output);
        //When stacking, update stacking cmd list and do not udpate client
        if (isStacking)
          stackList[Output] = (short)Input;
        else
        {
          lock (outputListLock)
          {
            crosspoints[Output] = (short)Input;
          }
        }
        //The client is only informed if the routing actually changed
        if (prevIn != GetOutput(Output))
          fireRouterSwitch(Output, Input);
      }
    }

    #endregion

    #region Stacking
    /// <summary>
    /// This method executes when a RouterDisconnector object causes the stacking logic
    /// to change state to "Start".  It will initalize its stack representation and set
    /// internal flag that flags SetXXXX methods not to send hardware commands but rather
    /// to store intended values in its stack.  If the routerbox is not stackable, then the LogicState
    /// passed through the RouterDisconnector is switched directly to the RouterState.
    /// </summary>
    public virtual void StartStacking()
    {
      // A router without IStackingRouter never enters stacking, so later SetOutput calls still
      // write straight to the crosspoints.
      if (this.Stackable == true)
      {
        //Reset stackList
        for (int y = 0; y < MaxRouterOutputs; y++)
          stackList[y] = -1;
        cmdStack = new StringBuilder();
        isStacking = true;
      }
    }

    /// <summary>
    /// This method executes when a RouterDisconnector object causes the stacking logic
    /// to change state to "Send". It will transmit all the commands it has in its stack
    /// representation FROM and TO its stack list. Also clears the stack list. Finally, it
    /// sets a flag that will cause SetXXXX hardware commands to be sent (i.e. not stacked)
    /// when executed by the counterparty device.
    /// </summary>
    public virtual void SendStack()
    {
      //Match existing crosspoints in the stack to existing crosspoint routing (so not to send duplicate cmds)
      for (int x = 0; x < MaxRouterOutputs; x++)
      {
        // Entries still at -1 were never set during this stack and are left alone, so a stack
        // cannot clear an output to -1.
        if (stackList[x] != -1)
        {
          int to_int = stackList[x];
          int from_int;
          lock (outputListLock)
          {
            from_int = crosspoints[x];
            crosspoints[x] = stackList[x];
          }

          // OutputChanged fires only for outputs whose input actually differs. It is raised
          // outside the lock, so handlers may call GetOutput.
          if (from_int != to_int)
            fireOutputChanged(x, to_int);

        }
      }
      cmdStack = null;
      isStacking = false;
    }
    #endregion

    #region Route Value Stripping

    protected byte[] GetByteArray(string Data)
    {
      byte[] bytes = new byte[Data.Length];

      for (int i = 0; i < Data.Length; i++)
      {
        // Each char is cut to its low 8 bits, so 'A' becomes 0x41, and characters above 255 lose
        // their high byte.
        bytes[i] = (byte)Data[i];
      }
      return bytes;
    }

    protected string GetString(byte[] rxData)
    {
      return GetString(rxData, true);
    }

    protected string GetString(byte[] rxData, bool breakOnNullChar)
    {
      if (rxData == null)
        return string.Empty;
      var s = new StringBuilder();
      foreach (var b in rxData)
      {
        var c = (char)b;
        // With {0x41, 0x00, 0x42}, breaking gives "A"; without breaking the zero is dropped and
        // gives "AB".
        if (c == '\0')
        {
          if (breakOnNullChar)
          {
            break;
          }
        }
        else
          s.Append(c);

      }
      return s.ToString();
    }

    /// <summary>
    /// Returns the text between the first occurrence of startingString and the following endingString.
    /// </summary>
    /// <returns></returns>

    protected string GetSubString(string source, string startingString, string endingString)
    {
      if (String.IsNullOrEmpty(source) || String.IsNullOrEmpty(startingString) || String.IsNullOrEmpty(endingString))
        return string.Empty;
      int _start = source.IndexOf(startingString);

      if (_start < 0)
        return string.Empty;

      _start = _start + startingString.Length;
      // The end marker is searched only after the start marker. For example, "<x>12</x>" with
      // "<x>" and "</x>" gives "12".
      int _end = source.IndexOf(endingString, _start);

      if (_end < 0)
        return string.Empty;

      int _len = _end - _start;
      return source.Substring(_start, _len);
    }
    #endregion

    protected bool isNumeric(string Value)
    {
      if (Value == null)
        return false;
      foreach (char c in Value)
      {
        // char.IsNumber also accepts non-ASCII digits. An empty string has no chars to reject, so
        // it returns true.
        if (!char.IsNumber(c))
        {
          return false;
        }
      }
      return true;
    }
    #region Wrappers for is-real checks and Transport Layer

    protected InactivityTimerMode InactivityTimeoutMode
    {
      get { return inactivityTimeoutMode; }
      set { inactivityTimeoutMode = value; }
    }

    protected TimeSpan InactivityTimeout
    {
      get { return inactivityTimeout; }
      set
      {
        if (inactivityTimeout != value)
        {
          inactivityTimeout = value;
          // Zero turns the check off and disposes the timer. Any other value starts a one-second
          // polling timer if none exists yet.
          if (inactivityTimeout == TimeSpan.Zero)
          {
            if (this.inactivityTimer != null)
            {
              this.inactivityTimer.Change(Timeout.Infinite, Timeout.Infinite);
              this.inactivityTimer.Dispose();
              this.inactivityTimer = null;
            }
          }
          else if (this.inactivityTimer == null)
          {
            this.inactivityTimer = new Timer(inactivityTimer_Elapsed, null, 1000, 1000);
          }
        }
      }
    }

    private void inactivityTimer_Elapsed(object state)
    {
      // Virtual routers and a zero timeout never raise the timeout, even if a timer tick is
      // already in flight.
      if (inactivityTimeout == TimeSpan.Zero || this.isVirtual)
        return;

      if (this.transport is TelnetSocket)
      {
        // A Telnet link that is not connected is not treated as idle.
        if (!((TelnetSocket)this.transport).Connected)
          return;
      }

      // With a 30 s timeout, a timeout is raised on the first one-second tick after 30 s without
      // traffic, so it can be up to about a second late.
      var timeout = lastConnectionActivity.Add(inactivityTimeout);
      if (DateTime.Now > timeout)
      {
        // Ticks are paused while the handler runs so a slow handler does not overlap the next
        // tick. The activity time is then reset so the next timeout is counted from now.
        inactivityTimer.Change(Timeout.Infinite, Timeout.Infinite);
        OnInactivityTimeout();
        lastConnectionActivity = DateTime.Now;
        inactivityTimer.Change(1000, 1000);
      }
    }

    protected virtual void OnInactivityTimeout()
    {
      // Do nothing (intentionally)
    }

    protected virtual bool Retrieve(byte[] TxData, TerminationType RxTermType, int RxTermVal, int RxTimeout, ref byte[] RxData)
    {
      if (this.isVirtual)
        return true;

      bool retVal = false;
      if (this.transport != null)
      {
        // SyncRoot serializes exchanges on the shared transport, so the post-command delay also
        // holds off the next command from any thread.
        lock (transport.SyncRoot)
        {
          retVal = transport.Retrieve(TxData, RxData, RxTermType, RxTermVal, RxTimeout);
          // Any attempt counts as activity for the inactivity timer, whether or not it succeeded.
          lastConnectionActivity = DateTime.Now;
          if (msDelayAfterCommand != 0)
            Thread.Sleep(msDelayAfterCommand);
        }
      }
      return retVal;
    }

    // The global interface doesn't require an overload for Ipendpoint, because that is specific to certain routers.
    protected virtual bool Transmit(byte[] TxData)
    {
      if (this.isVirtual)
        return true;

      // With no transport (not started, or shut down) the call does nothing and reports false.
      bool retVal = false;
      if (this.transport != null)
      {
        lock (transport.SyncRoot)
        {
          retVal = transport.Transmit(TxData);
          lastConnectionActivity = DateTime.Now;
          if (msDelayAfterCommand != 0)
            Thread.Sleep(msDelayAfterCommand);
        }
      }
      return retVal;
    }
    #endregion
    #endregion //Public Interface
  }
}
