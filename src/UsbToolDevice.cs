using System;
using HidSharp;

namespace CrimpConnect
{
    /// <summary>
    /// Classe de communication USB HID avec le périphérique
    /// </summary>
    public class USBToolDevice
    {
        /// <summary>
        /// Flux de communication ouvert avec le périphérique
        /// </summary>
        private HidStream stream;
        /// <summary>
        /// référence sur périfhérique
        /// </summary>
        private HidDevice device;
        /// <summary>
        /// Mémorisation etatsymbolique du périphérique
        /// </summary>
        public Boolean isDeviceAttached;

        /// <summary>
        /// Données à écrire
        /// </summary>
        private byte[] hiddataout = new byte[17];

        /// <summary>
        /// Données lues
        /// </summary>
        private byte[] hiddatain = new byte[64];

        public USBToolDevice(int vid, int pid)
        {
            HidDeviceLoader loader = new HidDeviceLoader();

            System.Threading.Thread.Sleep(1000);

            var devicesFiltered = loader.GetDevices(vid, pid);

            // recherche le périphérique ayant pour identifiant usb les champs VID et PID
            foreach (var dev in devicesFiltered)
            {
                device = dev;

                // Essaie d'ouvrir les voies de communication
                isDeviceAttached = device.TryOpen(out stream);
                // Si le périf est opérationnel et disponible, on passe à l'initialisation
                if (isDeviceAttached)
                {
                    break;
                }
            }
        }



       /// <summary>
       /// Ecriture d'un état via HID
       /// </summary>
       /// <param name="status">Etat à écrire (state constant de HIDDeviceControl)</param>
       /// <returns>True si écriture OK</returns>
        public Boolean Write(byte[] status)
        {

            hiddataout = status;

            byte[] outputBuffer = new byte[17];

            hiddataout.CopyTo(outputBuffer, 1);

            try
            {
                stream.Write(outputBuffer);
                return true;
            }
            catch (TimeoutException)
            {
                return false;
            }
            catch
            {
                return false;
            }
        }



        /// <summary>
        /// Read on data of device
        /// </summary>
        public   byte[] Read()
        {
            byte[] inputBuffer = new byte[65];

            Boolean result = false;

            try
            {
                stream.Read(inputBuffer);

                result = true;

            }
            catch (TimeoutException)
            {
                result = false;
            }
            catch
            {
                result = false;
            }

            if (result == false)
                return null;
            else
            {

                for (int i = 0; i < 64;i++)
                {
                    hiddatain[i] = inputBuffer[i + 1];
                }

                return hiddatain;
            }
        }


    }
}
