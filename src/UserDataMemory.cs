using System;

namespace CrimpConnect
{
    /// <summary>
    /// Classe de gestion de l'accès à la mémoire utilisateur de PowerTool
    /// </summary>
    public class UserDataMemory
    {
 
        /// <summary>
        /// Gestionnaire de communication avec le lecteur HID
        /// </summary>
        USBToolDevice usbIO;

       /// <summary>
       /// Zone de travail pour la gestion de l'effacement rapide
       /// </summary>
        MemoryEraseClass UsbEraseMemory;

        /// <summary>
        /// Zone de travail pour la gestion de la lecture rapide
        /// </summary>
        MemoryReadClass UsbReadMemory;

        public UserDataMemory(USBToolDevice usb)
        {
            usbIO = usb;

            UsbEraseMemory = new MemoryEraseClass(usbIO);
            UsbEraseMemory.OnMemoryEnd += UsbEraseMemory_End;

            UsbReadMemory = new MemoryReadClass(usbIO);
            UsbReadMemory.OnMemoryEnd += new EventHandler<MemoryReadClass.MemoryReadEventArgs>(UsbReadMemory_End);

        }


        /// <summary>
        /// Méthode de lecture de la mémoire contenant l'historique des cycles
        /// </summary>
        public void Read()
        {
            // Conditionne pour bloquer la petite boite IHM si en cours de lecture
            isReadRunning = true;

            // On démarre le thread de lecture
            UsbReadMemory.Read();
          
        }

        /// <summary>
        /// Permet d'obtenir le nombre d'historique lu reçu par USB
        /// </summary>
        /// <returns></returns>
        public  int GetCount()
        {
            return UsbReadMemory.GetCount();
        }

        /// <summary>
        /// Variable de retour des events d'effacement. True si effacage OK
        /// </summary>

        public Boolean EraseResult;

        /// <summary>
        /// Collection contenant les données reçues (si la lecture se passe correctement)
        /// </summary>
        public HistoryCollection UserData;


        /// <summary>
        /// Méthode d'effacement des données
        /// </summary>
        public void Erase()
        {
            UsbEraseMemory.Erase();       
        }

        /// <summary>
        /// Evenement de retour de fin d'effacemet: test
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void UsbEraseMemory_End(object sender, MemoryEraseClass.MemoryEraseEventArgs e)
        {
            EraseResult = e.State;

            OnEraseEnd();         
        }

        public delegate void EraseEnd();
        public event EraseEnd OnEraseEnd;

        /// <summary>
        /// Détection si la lecture est en cours
        /// </summary>
        public  Boolean isReadRunning = false;


        /// <summary>
        /// Evenement de retour de fin de lecture
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void UsbReadMemory_End(object sender, MemoryReadClass.MemoryReadEventArgs e)
        {

            if (e.Result != null)
            {
                UserData = e.Result;
            }

            isReadRunning = false;
            OnReadEnd();
        }

        public delegate void ReadEnd();
        public event ReadEnd OnReadEnd;

        /// <summary>
        /// Méthode de lecture du nombre de worksite active dans la memoire flash du prg
        /// </summary>
        /// <returns></returns>
        public int ReadWorksiteCount()
        {
            return UsbReadMemory.ReadWorksiteCount();
        }

        /// <summary>
        ///  Methode pour utiliser la lecture,modification et écriture dans la memoire flash du nombre de worksite
        /// </summary>
        /// <returns></returns>
        public void SetWorksiteCount()
        {
             UsbReadMemory.SetWorksiteCount();
        }
    }
}
