using System.Runtime.InteropServices;
using mtclass;

namespace AutoRip
{
    public partial class RippingWrapper
    {
        ~RippingWrapper()
        {
            this.Dispose(false);
        }

        /// <summary>
        /// Construit l'info serveur native de la station
        /// </summary>
        unsafe protected CServerInfo* RTListServerItemToServerInfo(IRTListServerItem itm)
        {
            CServerInfo* serverInfoPtr1 = (CServerInfo*)NativeMemory.AllocZeroed((nuint)sizeof(CServerInfo));
            serverInfoPtr1->stationId = itm.StationId;
            serverInfoPtr1->streamId = itm.StreamId;
            serverInfoPtr1->name = Marshal.StringToHGlobalUni(itm.Name);
            serverInfoPtr1->mirrorUrl = Marshal.StringToHGlobalUni(itm.MirrorUrl);
            serverInfoPtr1->bitrate = itm.Bitrate;

            m_pInfo = serverInfoPtr1;
            return serverInfoPtr1;
        }

        /// <summary>
        /// Démarre le ripper natif
        /// </summary>
        unsafe protected CRipperBase* Start(uint ripMode, CServerInfo* serverInfo)
        {
            CRipperBase* ripperBasePtr1 = CRipperBase.Start(m_pTormeraManager, m_rippingThreadContext, ripMode, serverInfo);

            return ripperBasePtr1;
        }

        /// <summary>
        /// Libère le ripper et l'info serveur natifs
        /// </summary>
        unsafe protected void ReleaseUnmanaged()
        {
            if (m_pInfo != null)
            {
                Marshal.FreeHGlobal(m_pInfo->name);
                Marshal.FreeHGlobal(m_pInfo->mirrorUrl);
            }
            NativeMemory.Free(m_pInfo);
            NativeMemory.Free(m_pRipper);
            m_pInfo = (CServerInfo*)null;
            m_pRipper = (CRipperBase*)null;
        }
    }
}
