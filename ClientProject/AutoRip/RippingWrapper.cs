/*
 * Wraps one server item and its ripping thread context, and starts a ripper for it in one of four
 * modes. Each Start method turns m_srvItem into a CServerInfo pointer with
 * RTListServerItemToServerInfo. It then packs a RIPMODE and a WRIPMODE value with
 * Module1.MakeRipMode, passes both to Start, and stores the returned pointer in m_pRipper,
 * overwriting whatever was there. The Tormera manager pointer is not set by the constructor and
 * must be given through SetTormeraManager. Dispose(true) takes the managed path, and the false
 * path goes to ReleaseUnmanaged.
 */
using System;
using mtclass;

namespace AutoRip
{
    public partial class RippingWrapper : IRippingWrapper, IDisposable
    {
        unsafe protected ITormeraManager* m_pTormeraManager;

        unsafe protected IRippingThreadContext* m_rippingThreadContext;
        unsafe protected CRipperBase* m_pRipper;
        protected IRTListServerItem m_srvItem;
        protected IRadioBussinessLogic m_bsLogic;
        unsafe protected CServerInfo* m_pInfo;

        /// <summary>
        /// m_pInfo and m_pRipper start null, and m_pRipper stays null until one of the Start
        /// methods assigns it.
        /// </summary>
        unsafe public RippingWrapper(IRTListServerItem itm, IRippingThreadContext* context, IRadioBussinessLogic
            bsLogic)
        {
            m_pInfo = null;
            m_pRipper = null;
            m_srvItem = itm;
            m_rippingThreadContext = context;
            m_bsLogic = bsLogic;
        }

        private void ReleaseManaged()
        {
        }

        /// <summary>
        /// Initiale un démarrage manuel de l'enregistrement
        /// </summary>
        virtual unsafe public void StartManual(bool countinous)
        {
            WRIPMODE wripMode;
            // countinous only chooses the WRIPMODE value, 32 when true and 64 otherwise; RIPMODE 4
            // is used in both cases.
            if (countinous)
            {
                wripMode = (WRIPMODE)32;
            }
            else
            {
                wripMode = (WRIPMODE)64;
            }
            CServerInfo* srvInfo = RTListServerItemToServerInfo(m_srvItem);
            // The WRIPMODE is narrowed to ushort for MakeRipMode.
            m_pRipper = this.Start(Module1.MakeRipMode((RIPMODE)4, (ushort)wripMode), srvInfo);
        }

        /// <summary>
        /// Initialise un démarrage de l'enregistrement automatique
        /// </summary>
        virtual unsafe public void StartAutomatic()
        {
            CServerInfo* srvInfo = RTListServerItemToServerInfo(m_srvItem);
            // Unlike the manual start, this takes no caller input: RIPMODE 1 is always paired with
            // a fixed 64.
            m_pRipper = this.Start(Module1.MakeRipMode((RIPMODE)1, 64), srvInfo);
        }

        /// <summary>
        /// Initialise un démarrage avec timer de l'enregistrement
        /// </summary>
        virtual unsafe public void StartRecordingTimer()
        {
            // This uses the same WRIPMODE, 32, as a continuous manual start, but pairs it with
            // RIPMODE 8.
            WRIPMODE wripMode = (WRIPMODE)32;
            RIPMODE ripMode = (RIPMODE)8;
            CServerInfo* srvInfo = RTListServerItemToServerInfo(m_srvItem);
            m_pRipper = this.Start(Module1.MakeRipMode(ripMode, (ushort)wripMode), srvInfo);
        }


        /// <summary>
        /// Initialise la lecture sans enregistrement
        /// </summary>
        virtual unsafe public void StartPlayOnly()
        {
            CServerInfo* srvInfo = RTListServerItemToServerInfo(m_srvItem);
            // This shares RIPMODE 4 with the manual start; only the second value, 128, differs.
            this.m_pRipper = this.Start(Module1.MakeRipMode((RIPMODE)4, 128), srvInfo);
        }

        /// <summary>
        /// Obiet du serveur manipulé par cet objet
        /// </summary>
        virtual public IRTListServerItem ServerItem
        {
            get
            {
                return m_srvItem;
            }
        }

        /// <summary>
        /// Place pointeur vers le gestionnaire de service Tormera dans la classe
        /// </summary>
        /// <param name="p"></param>
        unsafe public void SetTormeraManager(ITormeraManager* p)
        {
            // The constructor leaves this pointer unset, so it must be supplied here.
            m_pTormeraManager = p;
        }

        #region IDisposable Members

        /// <summary>
        /// b is true when called from the public Dispose, and then only the managed release runs;
        /// ReleaseUnmanaged runs only when b is false.
        /// </summary>
        virtual protected void Dispose(bool b)
        {
            if (b)
            {
                this.ReleaseManaged();
            }
            else
            {
                this.ReleaseUnmanaged();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
