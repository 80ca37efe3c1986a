using System;
using System.Management;

namespace CrimpConnect
{
    /// <summary>
    /// Watcher de détection de connection et déconnection de la batterie
    /// </summary>
    public class USBToolWatcher
    {
        #region attributs



        /// <summary>
        /// Classe pout aggrandir les informations du Event des connections 
        /// </summary>
        public class USBWatcherEventArgs : System.EventArgs
        {
            private string USBDevice;

            /// <summary>
            /// Constructeur
            /// </summary>
            /// <param name="device"></param>
            public USBWatcherEventArgs(String device)
            {
                if (device == null)
                {
                    throw new NullReferenceException();
                }

                USBDevice = device;
            }


            /// <summary>
            /// propriété pour la détection de batterie
            /// </summary>
            public String Device
            {
                get
                {
                    return USBDevice;
                }
            }
        }

        /// <summary>
        /// delegate de connectiony
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public delegate void EventToolConnectedDelegate(object sender, USBWatcherEventArgs e);

        /// <summary>
        /// Délégate de déconnection
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public delegate void EventToolDisconnectedDelegate(object sender, USBWatcherEventArgs e);

        /// <summary>
        /// Event de connection avec ToolBatt 
        /// </summary>
        public event EventToolConnectedDelegate EventToolConnected;

        /// <summary>
        /// Event de déconnection de la toolBatt 
        /// </summary>
        public event EventToolDisconnectedDelegate EventToolDisconnected;

        #endregion



        #region methods


        static readonly Guid GUID_DEVCLASS_USB = new Guid("{745a17a0-74d3-11d0-b6fe-00a0c90f57da}");

        /// <summary>
        /// Constructeur
        /// </summary>
        public USBToolWatcher()
        {

            connect_query = new WqlEventQuery();
            connect_query.EventClassName = "__InstanceCreationEvent";
            connect_query.Condition = "TargetInstance ISA 'Win32_PnPEntity'";
            connect_query.WithinInterval = new TimeSpan(0, 0, 2);
            connect_watch = new ManagementEventWatcher(connect_query);
            connect_watch.EventArrived
                += new EventArrivedEventHandler(UsbConnectEventArrived);
            connect_watch.Start();

            disconnect_query = new WqlEventQuery();
            disconnect_query.EventClassName = "__InstanceDeletionEvent";
            disconnect_query.Condition = "TargetInstance ISA 'Win32_PnPEntity'";
            disconnect_query.WithinInterval = new TimeSpan(0, 0, 2);
            disconnect_watch = new ManagementEventWatcher(disconnect_query);
            disconnect_watch.EventArrived
                += new EventArrivedEventHandler(UsbDisconnectEventArrived);
            disconnect_watch.Start();
        }

        /// <summary>
        /// Déclencheur d'event USB 
        /// </summary>
        public void UsbConnectEventArrived(object sender, EventArrivedEventArgs e)
        {
            if (e == null)
                return;

            var instance = (ManagementBaseObject)e.NewEvent["TargetInstance"];



            if (instance["ClassGuid"] != null && new Guid((string)instance["ClassGuid"]) == GUID_DEVCLASS_USB)
            {
                var device = instance.Properties["DeviceID"].Value.ToString();

                if ((device.Contains("VID_03EB") == true) && (device.Contains("PID_0003")==true))
                {
               

                    try
                    {

                        USBWatcherEventArgs usbEvent = new USBWatcherEventArgs(device);

                        EventToolConnected(sender, usbEvent);
                    }
                    catch
                    {
                    }

                }
            }


        }

        /// <summary>
        /// Déclencheur d'event de déconnection de batterie
        /// </summary>
        public void UsbDisconnectEventArrived(object sender, EventArrivedEventArgs e)
        {
            if (e == null)
                return;

            var instance = (ManagementBaseObject)e.NewEvent["TargetInstance"];

            
            
            if (instance["ClassGuid"] != null && new Guid( (string)instance["ClassGuid"] ) == GUID_DEVCLASS_USB )
            {
                var device = instance.Properties["DeviceID"].Value.ToString();

                if ((device.Contains("VID_03EB") == true) && (device.Contains("PID_0003")==true))
                {
               

                    try
                    {

                        USBWatcherEventArgs usbEvent = new USBWatcherEventArgs(device);

                        EventToolDisconnected(sender, usbEvent);

                    }

                    catch
                    {
                    }

                }
            }

        }
        #endregion

        #region Private attributs

        /// <summary>
        /// Gestion connections
        /// </summary>
        private ManagementEventWatcher connect_watch;

        /// <summary>
        /// Requete GWMI du Watcehr USB  (général pour branchement détection VID PID)
        /// </summary>
        private WqlEventQuery connect_query;

        /// <summary>
        /// Gestion disconnections
        /// </summary>
        private ManagementEventWatcher disconnect_watch;

        /// <summary>
        /// Requete GWMI du Watcehr USB  (général pour débranchement détection VID PID)
        /// </summary>
        private WqlEventQuery disconnect_query;

        #endregion
    }
}
