/*
 * Manages live router objects keyed by integer ID and keeps a parallel snapshot of their
 * RouterData, which is rebuilt from the live routers after they are added, removed or cleared.
 * AddRouters turns each RouterData into a configured, started router. Startup shuts everything
 * down, re-adds the snapshot in the chosen mode and then queries outputs on a pool thread.
 * Switches made through SetOutputStatus and changes that routers report themselves both pass
 * through onPhysicalCrosspointSwitched. That method records the crosspoint in the snapshot and
 * raises PhysicalCrosspointSwitched. A salvo wraps several switches between StartStacking and
 * SendStack.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using FENVAVEL;
using FENVAVEL.Extensions;
using FENVAVEL.Logging;
using FENVAVEL.Serialization;

using Calrevel.Common;
using Calrevel.Extensions;

namespace Calrevel.Peripherals.Routers
{
	public class RouterHAL : IRouterManager
	{
		#region EventHandlers

		/// <summary>
		/// Raised with router ID, output and input after a switch through SetOutputStatus or an
		/// OutputChanged report from a router.
		/// </summary>
		public event CrosspointChangedHandler PhysicalCrosspointSwitched;
		/// <summary>
		/// The snapshot's crosspoint table is updated before listeners are told. Outputs at or
		/// beyond the stored output count are not written, and an update failure is only logged, so
		/// the event still fires.
		/// </summary>
		protected void onPhysicalCrosspointSwitched(int routerID, int output, int input)
		{
			try
			{
				if (nonAppliedRouters != null && nonAppliedRouters.ContainsKey(routerID))
				{
					var nonAppliedRouter = nonAppliedRouters[routerID];
					if(nonAppliedRouter !=null && output < nonAppliedRouter.Outputs)
						nonAppliedRouter.Crosspoints[output] = input;
				}
			}
			catch (Exception e) { TraceQueue.Warn(this, "Exception updating non-applied router crosspoint: " + e.Message); }

			if (PhysicalCrosspointSwitched != null)
				PhysicalCrosspointSwitched(this, routerID, output, input);
		}

		#endregion

		#region Private Members

		/// <summary>
		/// This snapshot is what Startup re-adds from and what GetRouterData reads.
		/// </summary>
		private SortedList<int, RouterData> nonAppliedRouters = new SortedList<int, RouterData>();

		#endregion

		#region Public Propertiess

		/// <summary>
		/// Holds the live router instances under the same IDs as the snapshot and is created in the
		/// constructor.
		/// </summary>
		[XmlSerializer(false)]
		protected SortedList<int, RouterBase> routers;
		/// <summary>
		/// Exposes the snapshot, not the live routers. A value assigned here takes effect at the
		/// next Startup, but any add, remove or clear before then rebuilds the snapshot and
		/// discards it.
		/// </summary>
		public SortedList<int, RouterData> Routers
		{
			get { return nonAppliedRouters; }
			set { nonAppliedRouters = value; }
		}

		/// <summary>
		/// Set only by Startup. While true, queries report success without device traffic, and each
		/// router is started with this flag.
		/// </summary>
		[XmlSerializer(false)]
		public bool IsVirtual { get; private set; } = true;

		/// <summary>
		/// If true, the router will switch on every Setoutput call, even if the crosspoint is already set.
		/// If false, it assumes the input is already switched, and only switches the crosspoint if the input has changed.
		/// </summary>
		[XmlSerializer(false)]
		public bool SwitchRouterWhenCrosspointAlreadySet
		{
			get { return switchRouterWhenCrosspointAlreadySet; }
			set { switchRouterWhenCrosspointAlreadySet = value; }
		}
		protected bool switchRouterWhenCrosspointAlreadySet = true;

		#endregion

		#region Salvo

		/// <summary>
		/// A null salvo or an unknown router ID does nothing.
		/// </summary>
		public void SetSalvoStatus(RouterSalvo salvo)
		{
			if (salvo == null)
				return;

			RouterBase router = GetRouter(salvo.RouterID);

			if (router == null)
				return;

			try
			{
				router.StartStacking();

				foreach (int outID in salvo.Salvos.Keys)
				{
					int inID = salvo.Salvos[outID];
					SetOutputStatus(salvo.RouterID, outID, inID);
				}
			}
			catch (Exception e)
			{
				TraceQueue.Warn(this, "Exception sending router salvo: " + e.Message);
			}
			finally
			{
				// Sending happens in finally so whatever was stacked still goes out if the loop
				// throws partway.
				router.SendStack();
			}
		}

		#endregion

		/// <summary>
		/// Method to set the output status of a given router id and output
		/// </summary>
		/// <param name="id">The id of the router</param>
		/// <param name="output">The output id</param>
		/// <param name="input">The input id</param>
		public void SetOutputStatus(int id, int output, int input)
		{
			try
			{
				// An unknown ID is ignored silently, while a null entry is logged.
				if (routers != null && routers.ContainsKey(id))
				{

					RouterBase router = routers[id];

					if (router != null)
					{
						//Quit if we are not in "Always Switch" mode
						// and the output is already set
						// and we are not allowing internal overlay salvos to switch out of order
						if (!SwitchRouterWhenCrosspointAlreadySet && router.GetOutput(output) == input)
						{
							// Only routers other than the internal crosspoint skip a switch whose
							// output already carries the requested input; the internal crosspoint
							// is always switched.
							var routerData = GetRouterData(id);
							if (!routerData.IsInternalCrosspoint())
							{
								return;
							}
						}

						// The log uses 1-based numbers, so output 0 and input 4 print as Out 1 to
						// In 5.
						TraceQueue.Info(this, string.Format("Switching {0} (ID: {1}) Out {2} to In {3}", router.Name, id, output + 1, input + 1));
						router.SetOutput(output, input);
						onPhysicalCrosspointSwitched(id, output, input);
					}
					else TraceQueue.Error(this, "RouterBase " + id + " is not present");
				}
			}
			catch (Exception e) { TraceQueue.Error(this, e, "Exception in SetOutputStatus: " + e.Message); }
		}

		/// <summary>
		/// Method used to get the current input for the given output.
		/// </summary>
		/// <param name="output">The output of the device</param>
		/// <returns>The input that is currently connected to the output.</returns>
		public int GetOutputStatus(int id, int output)
		{
			if (routers != null && routers.ContainsKey(id))
			{
				RouterBase router = routers[id];
				if (router != null)
					return router.GetOutput(output);
			}
			// -1 means an unknown ID or a null router entry.
			return -1;
		}

		public bool QueryOutputs(int routerID)
		{
			try
			{
				if (routers != null && routers.ContainsKey(routerID))
				{
					var router = routers[routerID];
					// In virtual mode an existing router counts as queried, but an unknown ID
					// still returns false.
					if (IsVirtual) return true;
					return router.QueryDevice();
				}
			}
			catch (Exception e) { TraceQueue.Warn(this, "Exception querying outputs: " + e.Message); }
			return false;
		}

		/// <summary>
		/// Querys the device for the setup of a single output
		/// </summary>
		/// <param name="routerID"></param>
		/// <param name="outputID"></param>
		/// <returns></returns>
		public bool QueryOutput(int routerID, int outputID)
		{
			try
			{
				if (routers != null && routers.ContainsKey(routerID))
				{
					var router = routers[routerID];
					if (IsVirtual) return true;
					return router.QueryOutput(outputID);
				}
			}
			catch (Exception e) { TraceQueue.Warn(this, "Exception querying output: " + e.Message); }
			return false;
		}

		public int[] GetOutputs(int routerID)
		{
			if (routers != null && routers.ContainsKey(routerID))
			{
				var router = routers[routerID];
				return router.GetOutputs();
			}
			// Returns null, not an empty array, for an unknown ID.
			return null;
		}

		/// <summary>
		/// Starts a Serial Buffer output like snapshot or overlay. Any calls to SetOutputStatus will not be sent
		/// until SendStack is called.
		/// </summary>
		public void StartStacking(int id)
		{
			// The ID must exist, because indexing a SortedList with a missing key throws
			// KeyNotFoundException. Routers that are not Stackable are left untouched.
			RouterBase router = routers[id];
			if (router != null)
				if (router.Stackable)
					((IStackingRouter)router).StartStacking();
		}

		/// <summary>
		/// Sends the current stack to the destination device.
		/// </summary>
		public void SendStack(int id)
		{
			RouterBase router = routers[id];
			if (router != null)
				if (router.Stackable)
					((IStackingRouter)router).SendStack();
		}

		#region RouterSpecific

		public RouterData GetRouterData(int id)
		{
			// Reads the snapshot, so it reflects the last rebuild plus any crosspoints recorded
			// since.
			if (nonAppliedRouters?.TryGetValue(id, out var routerData) ?? false)
				return routerData;

			return null;
		}

		public RouterData[] GetRouters()
		{
			if (nonAppliedRouters == null)
				return Array.Empty<RouterData>();

			// Built fresh from the live routers in ascending ID order, so the result can differ
			// from the snapshot.
			int no_routers = routers.Count;
			RouterData[] router_dataList = new RouterData[no_routers];

			for (int i = 0; i < no_routers; i++)
				router_dataList[i] = routers.Values[i].ToRouterData(routers.Keys[i]);

			return router_dataList;
		}

		IEnumerable<RouterData> IRouterManager.GetRouters() => GetRouters();

		/// <summary>
		/// Used only to rebuild the snapshot, and returns an empty array when there is no live
		/// list.
		/// </summary>
		private RouterData[] generateRouterDataList()
		{
			if (routers == null)
				return new RouterData[0];

			int no_routers = routers.Count;
			RouterData[] router_dataList = new RouterData[no_routers];

			for (int i = 0; i < no_routers; i++)
			{
				int routerID = routers.Keys[i];
				router_dataList[i] = routers[routerID].ToRouterData(routerID);
			}

			return router_dataList;
		}
		/// <summary>
		/// Returns the smallest non-negative ID not in use. With keys 0, 1 and 3 it finds 0 and 1
		/// taken and returns 2.
		/// </summary>
		private int getUniqueRouterID()
		{
			bool found = false;
			int attempt = 0;
			while (true)
			{
				found = false;
				for (int i = 0; i < routers.Count + 1; i++)
				{
					foreach (int id in routers.Keys)
						if (id == attempt)
						{
							found = true;
							break;
						}
				}
				if (!found)
					return attempt;
				else
					attempt++;
			}
		}
		/// <summary>
		/// A null argument returns false and leaves the current routers running; otherwise every
		/// router is shut down first.
		/// </summary>
		public bool SetRouters(IEnumerable<RouterData> routers)
		{
			if (routers == null)
				return false;
			ClearRouters();
			return AddRouters(routers.ToArray());
		}
		/// <summary>
		/// A failing entry is logged and makes the result false, but the remaining entries are
		/// still added.
		/// </summary>
		public bool AddRouters(params RouterData[] Routers)
		{
			if (Routers == null || routers == null)
				return false;

			bool ret_val = true;

			foreach (RouterData routerData in Routers)
			{
				try
				{
					// -1 requests a generated ID, which is written back into the caller's
					// RouterData.
					if (routerData.Id == -1)
						routerData.Id = getUniqueRouterID();

					if (addRouter(routerData.Id, routerData.RouterType))
					{
						var router = routers[routerData.Id];
						router.Name = routerData.Name;
						router.ConnectorType = routerData.ConnectorType;
						router.TransportType = routerData.TransportType;

						// Counts are clamped to the range 1 to 2048, so 0 becomes 1 and 4096
						// becomes 2048.
						if (routerData.Inputs < 1)
							router.Inputs = 1;
						else if (routerData.Inputs > 2048)
							router.Inputs = 2048;
						else
							router.Inputs = routerData.Inputs;

						if (routerData.Outputs < 1)
							router.Outputs = 1;
						else if (routerData.Outputs > 2048)
							router.Outputs = 2048;
						else
							router.Outputs = routerData.Outputs;

						if (router is SerialRouterBase serialRouter)
						{
							serialRouter.Port = routerData.Port;
						}

						// Remote address and port are applied only where the router type lets the
						// user set them.
						if (router is IPRouter ipRouter)
						{
							if (ipRouter.RemoteIPUserDefinable)
								ipRouter.RemoteIP = routerData.IPAddress;
							if (ipRouter.RemotePortUserDefinable)
								ipRouter.RemotePort = routerData.Port;

							if (ipRouter is SyrovioRouter syrovio)
							{
								syrovio.Port = routerData.Port;
							}
						}

						if (router is ILevelControlledRouter lc_router)
						{
							lc_router.ControlLevel = routerData.ControlLevel;
							lc_router.LevelCount = routerData.LevelCount;
						}

						// Copying into a new list means adding or removing patch entries on the
						// RouterData later does not change the router.
						router.Patch = new SortedList<int, RouterPatch>(routerData.Patch);
						// The router is started only after every setting is in place, in the HAL's
						// current mode.
						router.Startup(IsVirtual);
					}
					else
					{
						TraceQueue.Warn(this, "Failed to create router from RouterData.");
						ret_val = false;
						continue;
					}
				}
				catch (Exception e)
				{
					TraceQueue.Warn(this, "Failed to add router from RouterData: " + e.Message);
					ret_val = false;
				}
			}

			updateNonAppliedRouters();
			return ret_val;
		}
		public bool RouterExists(int ID)
		{
			return routers.ContainsKey(ID);
		}
		public bool AddRouter(int id, string routerName)
		{
			RouterData routerData = new RouterData();
			routerData.Name = routerName;
			routerData.Id = id;
			routerData.RouterType = "Virtual";

			return AddRouters(new RouterData[] { routerData });
		}
		/// <summary>
		/// A router already on the ID is shut down and replaced, including the internal crosspoint.
		/// An unknown type name keeps the existing router and returns false.
		/// </summary>
		protected bool addRouter(int ID, string RouterName)
		{
			if (ID == -1)
				ID = getUniqueRouterID();

			RouterBase router = RouterBase.Create(RouterName);
			if (router != null)
			{
				TraceQueue.Info(this, "Adding " + RouterName + " on ID " + ID);
				RemoveRouter(ID, true);
				router.OutputChanged += new RouterBase.RouterEventHandler(router_OutputChanged);
				routers.Add(ID, router);
				updateNonAppliedRouters();
				return true;
			}
			else
			{
				updateNonAppliedRouters();
				return false;
			}
		}
		private void router_OutputChanged(object sender, RouterEventArgs e)
		{
			// An element switched a crosspoint.  We need to raise an event to notify
			// anyone who cares that this crosspoint switched.
			RouterBase router = sender as RouterBase;
			// The sender's ID is found by reverse lookup, and events from routers no longer listed
			// are dropped.
			if (router != null && routers.ContainsValue(router))
			{
				int index = routers.IndexOfValue(router);
				int routerID = routers.Keys[index];

				onPhysicalCrosspointSwitched(routerID, e.Output, e.Input);
			}
		}

		/// <summary>
		/// The internal crosspoint is removed too, and the snapshot ends up empty.
		/// </summary>
		public void ClearRouters()
		{
			if (routers != null)
			{
				foreach (RouterBase router in routers.Values)
				{
					if (router != null)
						router.Shutdown();
				}
				routers.Clear();
			}
			updateNonAppliedRouters();
		}
		public void RemoveRouter(int id)
		{
			RemoveRouter(id, false);
		}
		/// <summary>
		/// The public overload refuses to remove the internal crosspoint and returns without
		/// rebuilding the snapshot; addRouter passes true so it can replace it.
		/// </summary>
		private void RemoveRouter(int id, bool allowRemovingInternalCrosspoint)
		{
			if (routers.ContainsKey(id))
			{
				RouterBase router = routers[id];
				if (!allowRemovingInternalCrosspoint && (router is Internal_Crosspoint))
				{
					TraceQueue.Warn(this, "Removing internal Syrovio router is not allowed.");
					return;
				}

				routers.Remove(id);
				if (router != null)
				{
					TraceQueue.Info(this, "Shutting down and removing router " + router.Name + " on ID " + id);
					// A new delegate instance still unsubscribes, because delegates compare equal
					// by target and method.
					router.OutputChanged -= new RouterBase.RouterEventHandler(router_OutputChanged);
					router.Shutdown();
					router = null;
				}
			}

			updateNonAppliedRouters();
		}
		public RouterBase GetRouter(int id)
		{
			if (routers.ContainsKey(id))
				return routers[id];
			else
				return null;
		}
		public string[] GetRouterTypes()
		{
			return RouterBase.GetRouterList();
		}
		public string GetRouterType(int ID)
		{
			if (RouterExists(ID))
				return routers[ID].GetType().Name;
			else
				return null;
		}
		public int GetRouterCount()
		{
			if (routers == null)
				return 0;
			else
				return routers.Count;
		}
		/// <summary>
		/// Only IP routers are reset. A fresh, unstarted router of the same type supplies the
		/// default remote IP and port, which are copied into the RouterData before it is re-added
		/// under its ID. An empty default IP keeps the current address, and other types return
		/// false with nothing changed.
		/// </summary>
		public bool ResetRouterDefaults(RouterData routerData)
		{
			if (routerData == null || routerData.IsInternalCrosspoint())
				return false;

			var router = RouterBase.Create(routerData.RouterType);
			if (router == null)
				return false;

			if (router is IPRouter ipRouter)
			{
				if (ipRouter.RemoteIP.IsNotNullOrEmpty())
					routerData.IPAddress = ipRouter.RemoteIP;
				routerData.Port = ipRouter.RemotePort;

				AddRouters(routerData);
				return true;
			}

			return false;
		}
		#endregion

		#region Backwards Compatibility

		/// <summary>
		/// Converts through the value's string form, so 42 or "42" both become int 42. Unparsable
		/// text throws from Parse, and any other target type throws.
		/// </summary>
		protected object formatToFitType(object OrigonalValue, Type DesiredType)
		{
			if (DesiredType == typeof(int))
				return int.Parse(OrigonalValue.ToString());
			else if (DesiredType == typeof(short))
				return short.Parse(OrigonalValue.ToString());
			else if (DesiredType == typeof(long))
				return long.Parse(OrigonalValue.ToString());
			else if (DesiredType == typeof(string))
				return OrigonalValue.ToString();
			else
				throw new Exception("No matching filter found to convert property to desired type");
		}

		#endregion

		#region Helpers

		/// <summary>
		/// Updates the non-applied RouterData collection.
		/// </summary>
		private void updateNonAppliedRouters()
		{
			// Clearing here replaces any RouterData assigned through Routers but not yet applied.
			if (nonAppliedRouters == null)
				nonAppliedRouters = new SortedList<int, RouterData>();

			nonAppliedRouters.Clear();
			foreach (RouterData routerData in generateRouterDataList())
				nonAppliedRouters.Add(routerData.Id, routerData);
		}

		#endregion

		public bool Startup() => Startup(true);

		public bool Startup(bool virtualHal)
		{
			try
			{
				// Shutdown empties the live list but keeps the snapshot, which is then re-added in
				// the new mode.
				Shutdown();
				IsVirtual = virtualHal;

				if (nonAppliedRouters != null && nonAppliedRouters.Count > 0)
				{
					//Add the routers
					RouterData[] routerData_list = new List<RouterData>(nonAppliedRouters.Values).ToArray();
					// The snapshot was copied to an array first because each added router rebuilds
					// the snapshot, which would break an enumeration over it.
					AddRouters(routerData_list);
				}

				// Startup returns true without waiting for devices, and query failures are only
				// logged by QueryOutputs.
				System.Threading.ThreadPool.QueueUserWorkItem(
					state =>
					{
						var all_routers = GetRouters();
						if (all_routers != null)
						{
							foreach (var router in all_routers)
							{
								if (router != null)
									QueryOutputs(router.Id);
							}
						}
					});
				return true;
			}
			catch (Exception e)
			{
				TraceQueue.Warn(this, "Failed to startup routerHAL: " + e.Message);
				return false;
			}
		}

		/// <summary>
		/// The snapshot is left intact so a later Startup can rebuild the routers.
		/// </summary>
		public void Shutdown()
		{
			foreach (RouterBase router in routers.Values)
			{
				if (router != null)
					router.Shutdown();
			}
			routers.Clear();
		}

		/// <summary>
		/// The snapshot is initialised at its declaration, and IsVirtual stays true until Startup
		/// sets it.
		/// </summary>
		public RouterHAL()
		{
			routers = new SortedList<int, RouterBase>();
		}
	}
}
