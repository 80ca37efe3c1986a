// Stand-in for Windows' device events (WMI) behind the members that USBToolWatcher calls; not the
// real System.Management. Mono loads this unsigned assembly from the program's folder in place of
// its own, which is not implemented. A watcher looks at the file named by the environment variable
// TOOL_STANDIN (the tool's memory, see stubs/HidSharp) every WithinInterval and raises
// __InstanceCreationEvent when the file appears, __InstanceDeletionEvent when it goes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace System.Management
{
    public class WqlEventQuery
    {
        public string EventClassName { get; set; }
        /// <summary>
        /// This stub never reads Condition, so a watcher reports each appearance or removal of the
        /// file whatever the condition says, while real WMI delivers only the events that match the
        /// query's condition.
        /// </summary>
        public string Condition { get; set; }
        public TimeSpan WithinInterval { get; set; }
    }

    public delegate void EventArrivedEventHandler(object sender, EventArrivedEventArgs e);

    public class EventArrivedEventArgs : EventArgs
    {
        internal EventArrivedEventArgs(ManagementBaseObject newEvent)
        {
            NewEvent = newEvent;
        }

        public ManagementBaseObject NewEvent { get; private set; }
    }

    public class ManagementBaseObject
    {
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public object this[string propertyName]
        {
            // An unknown property name throws KeyNotFoundException in this stub, where
            // System.Management throws ManagementException.
            get { return values[propertyName]; }
            internal set { values[propertyName] = value; }
        }

        public PropertyDataCollection Properties
        {
            get { return new PropertyDataCollection(values); }
        }
    }

    public class PropertyDataCollection
    {
        private readonly Dictionary<string, object> values;

        internal PropertyDataCollection(Dictionary<string, object> values)
        {
            this.values = values;
        }

        public PropertyData this[string propertyName]
        {
            get { return new PropertyData(values[propertyName]); }
        }
    }

    public class PropertyData
    {
        internal PropertyData(object value)
        {
            Value = value;
        }

        public object Value { get; private set; }
    }

    public class ManagementEventWatcher
    {
        private readonly WqlEventQuery query;
        private Timer timer;
        private bool present;

        public event EventArrivedEventHandler EventArrived;

        public ManagementEventWatcher(WqlEventQuery query)
        {
            this.query = query;
        }

        public void Start()
        {
            present = ToolPresent();
            timer = new Timer(Poll, null, query.WithinInterval, query.WithinInterval);
        }

        private static bool ToolPresent()
        {
            string path = Environment.GetEnvironmentVariable("TOOL_STANDIN");
            return !string.IsNullOrEmpty(path) && File.Exists(path);
        }

        private void Poll(object state)
        {
            bool now = ToolPresent();
            bool changed = now != present;
            present = now;
            string wanted = now ? "__InstanceCreationEvent" : "__InstanceDeletionEvent";
            if (changed && query.EventClassName == wanted && EventArrived != null)
            {
                ManagementBaseObject device = new ManagementBaseObject();
                device["ClassGuid"] = "{745a17a0-74d3-11d0-b6fe-00a0c90f57da}";
                device["DeviceID"] = @"USB\VID_03EB&PID_0003\CRIMPTOOL";
                ManagementBaseObject newEvent = new ManagementBaseObject();
                newEvent["TargetInstance"] = device;
                EventArrived(this, new EventArrivedEventArgs(newEvent));
            }
        }
    }
}
