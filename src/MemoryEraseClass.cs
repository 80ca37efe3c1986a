/*
 * Sends the erase command through MemoryReadClass.Command and reports the outcome through
 * OnMemoryEnd on the caller's thread, with no retry.
 */
using System;

namespace CrimpConnect
{
    /// <summary>
    /// Effacement de la mémoire historique de l'outil (commande 0x20, réponse 1 si effacée)
    /// </summary>
    public class MemoryEraseClass
    {
        public class MemoryEraseEventArgs : EventArgs
        {
            public Boolean State;

            public MemoryEraseEventArgs(Boolean state)
            {
                State = state;
            }
        }

        public event EventHandler<MemoryEraseEventArgs> OnMemoryEnd;

        private USBToolDevice usbIO;

        public MemoryEraseClass(USBToolDevice usb)
        {
            usbIO = usb;
        }

        public void Erase()
        {
            byte[] answer = MemoryReadClass.Command(usbIO, new byte[] { 0x20 });
            if (OnMemoryEnd != null)
            {
                // State is false when the tool gives no answer; otherwise it is true only if the
                // first answer byte is 1.
                OnMemoryEnd(this, new MemoryEraseEventArgs(answer != null && answer[0] == 1));
            }
        }
    }
}
