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

        unsafe public RippingWrapper(IRTListServerItem itm, IRippingThreadContext* context, IRadioBussinessLogic
            bsLogic)
        {
            m_pInfo = (CServerInfo*)null;
            m_pRipper = (CRipperBase*)null;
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
            Boolean flag1 = true;
            WRIPMODE wripmode1;
            if (countinous == flag1)
            {
                wripmode1 = (WRIPMODE)32;
            }
            else
            {
                wripmode1 = (WRIPMODE)64;
            }
            CServerInfo* serverInfoPtr1 = RTListServerItemToServerInfo(m_srvItem);
            CRipperBase* ripperBasePtr1 = this.Start(Module1.MakeRipMode((RIPMODE)4, (ushort)wripmode1), serverInfoPtr1);

            m_pRipper = ripperBasePtr1;
        }

        /// <summary>
        /// Initialise un démarrage de l'enregistrement automatique
        /// </summary>
        virtual unsafe public void StartAutomatic()
        {
            CServerInfo* serverInfoPtr1 = RTListServerItemToServerInfo(m_srvItem);
            CRipperBase* ripperBasePtr1 = this.Start(Module1.MakeRipMode((RIPMODE)1, (ushort)64), serverInfoPtr1);

            m_pRipper = ripperBasePtr1;
        }

        /// <summary>
        /// Initialise un démarrage avec timer de l'enregistrement
        /// </summary>
        virtual unsafe public void StartRecordingTimer()
        {
            WRIPMODE wripmode1 = (WRIPMODE)32;
            RIPMODE ripmode1 = (RIPMODE)8;
            CServerInfo* serverInfoPtr1 = RTListServerItemToServerInfo(m_srvItem);
            CRipperBase* ripperBasePtr1 = this.Start(Module1.MakeRipMode(ripmode1, (ushort)wripmode1), serverInfoPtr1);

            m_pRipper = ripperBasePtr1;
        }


        /// <summary>
        /// Initialise la lecture sans enregistrement
        /// </summary>
        virtual unsafe public void StartPlayOnly()
        {
            CServerInfo* srvInfo = RTListServerItemToServerInfo(m_srvItem);
            CRipperBase* ripperBasePtr = this.Start(Module1.MakeRipMode((RIPMODE)4, (ushort)128), srvInfo);

            this.m_pRipper = ripperBasePtr;
        }

        /// <summary>
        /// Obiet du serveur manipulé par cet objet
        /// </summary>
        virtual public IRTListServerItem ServerItem
        {
            get
            {
                IRTListServerItem itm = m_srvItem;
                return itm;
            }
        }

        /// <summary>
        /// Place pointeur vers le gestionnaire de service Tormera dans la classe
        /// </summary>
        /// <param name="p"></param>
        unsafe public void SetTormeraManager(ITormeraManager* p)
        {
            m_pTormeraManager = p;
        }

        #region IDisposable Members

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
