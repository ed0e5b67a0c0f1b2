/*
 * A single-step test that asks the server UDP interface to perform event tests. The Server Event
 * Type parameter selects one event type. If it is left at Unknown, the step runs every defined
 * event type except Unknown. The step itself always reports success. An exception thrown by the
 * interface is caught by the step runner and counted as an error instead.
 */
using System;
using System.Linq;
using Calrevel.Net;
using Calrevel.SystemManager;
using Calrevel.Common;

namespace Calrevel.Testing
{
    class UDPInterfaceTest : TestBase
    {
        const string ServerEventType = "Server Event Type";
        const ServerEventTypes DefaultServerEventType = ServerEventTypes.Unknown;

        readonly ServerUDPInterface _interface;
        public UDPInterfaceTest(SystemMgr sys, ServerUDPInterface serverInterface) : base(sys)
        {
            Name = "Server Interface Test";
            Subsystem = "Remoting";
            Parameters.Add(ServerEventType, ServerEventTypes.Unknown);
            _interface = serverInterface;
            AddStep("Event Test", EventTest);
        }

        (bool result, string message) EventTest()
        {
            // A missing or wrongly typed parameter yields the cast fallback value, which takes the
            // single-type branch unless it equals Unknown.
            var eventType = GetParameter<ServerEventTypes>(ServerEventType, (ServerEventTypes)0xffff);
            if(eventType != ServerEventTypes.Unknown)
            {
                _interface.PerformUDPEventTest(eventType);
            }
            else
            {
                // Enum.GetValues returns the defined values sorted by their underlying value, so
                // the events run in that order.
                foreach(var et in Enum.GetValues(typeof(ServerEventTypes)).OfType<ServerEventTypes>())
                {
                    if(et != ServerEventTypes.Unknown)
                    {
                        _interface.PerformUDPEventTest(et);
                    }
                }                
            }
            return Step.SUCCESS;
        }
    }
}
