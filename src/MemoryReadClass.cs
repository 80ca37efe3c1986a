using System;
using System.Text;
using System.Threading;

namespace CrimpConnect
{
    /// <summary>
    /// Lecture de la mémoire historique de l'outil par USB HID.
    /// Protocole : une commande (octet 0) suivie de ses arguments, une réponse de 64 octets.
    /// 0x10 nombre de cycles (octets 0-1, little endian) ; 0x11 un cycle (index en octets 1-2),
    /// réponse ASCII "date;crimp_state;imax;fmax;vbat;tbat;warning" complétée de 0 ;
    /// 0x20 effacement ; 0x30 nombre de worksites (octet 0) ; 0x31 écriture de ce nombre (octet 1).
    /// </summary>
    public class MemoryReadClass
    {
        public class MemoryReadEventArgs : EventArgs
        {
            /// <summary>
            /// Cycles lus, null si la lecture a échoué
            /// </summary>
            public HistoryCollection Result;

            public MemoryReadEventArgs(HistoryCollection result)
            {
                Result = result;
            }
        }

        public event EventHandler<MemoryReadEventArgs> OnMemoryEnd;

        private USBToolDevice usbIO;
        private int count;

        public MemoryReadClass(USBToolDevice usb)
        {
            usbIO = usb;
        }

        /// <summary>
        /// Envoie une commande et retourne la réponse, null si l'outil ne répond pas
        /// </summary>
        internal static byte[] Command(USBToolDevice usb, byte[] command)
        {
            lock (usb)
            {
                if (!usb.Write(command))
                {
                    return null;
                }
                return usb.Read();
            }
        }

        /// <summary>
        /// Lance la lecture de tous les cycles dans un thread, OnMemoryEnd à la fin
        /// </summary>
        public void Read()
        {
            Thread thread = new Thread(ReadAll);
            thread.IsBackground = true;
            thread.Start();
        }

        private void ReadAll()
        {
            HistoryCollection result = new HistoryCollection();
            count = 0;
            try
            {
                byte[] answer = Command(usbIO, new byte[] { 0x10 });
                int total = answer[0] | (answer[1] << 8);
                for (int i = 0; i < total; i++)
                {
                    answer = Command(usbIO, new byte[] { 0x11, (byte)(i & 0xFF), (byte)(i >> 8) });
                    string line = Encoding.ASCII.GetString(answer).TrimEnd('\0');
                    result.Add(new HistoryClass(line.Split(';')));
                    count++;
                }
            }
            catch (Exception e)
            {
                Logger.log("MemoryReadClass: read failed after " + count + " cycles: " + e.Message);
                result = null;
            }
            if (OnMemoryEnd != null)
            {
                OnMemoryEnd(this, new MemoryReadEventArgs(result));
            }
        }

        /// <summary>
        /// Nombre de cycles reçus jusqu'ici
        /// </summary>
        public int GetCount()
        {
            return count;
        }

        public int ReadWorksiteCount()
        {
            byte[] answer = Command(usbIO, new byte[] { 0x30 });
            return answer == null ? 0 : answer[0];
        }

        public void SetWorksiteCount()
        {
            int worksites = ReadWorksiteCount();
            Command(usbIO, new byte[] { 0x31, (byte)(worksites + 1) });
        }
    }
}
