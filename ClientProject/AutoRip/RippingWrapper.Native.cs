/*
 * Native half of the ripping wrapper. It builds a zero-filled server-info block from a station
 * item, copying name and mirror URL into unmanaged UTF-16 strings, then hands that block to the
 * native ripper with the manager, thread context and packed rip mode. It later frees the strings
 * and both blocks, and the finalizer does this through Dispose(false).
 */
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
            CServerInfo* serverInfo = (CServerInfo*)NativeMemory.AllocZeroed((nuint)sizeof(CServerInfo));
            serverInfo->stationId = itm.StationId;
            serverInfo->streamId = itm.StreamId;
            serverInfo->name = Marshal.StringToHGlobalUni(itm.Name);
            serverInfo->mirrorUrl = Marshal.StringToHGlobalUni(itm.MirrorUrl);
            serverInfo->bitrate = itm.Bitrate;

            // Records the block as owned, so that ReleaseUnmanaged frees it together with its two
            // strings.
            m_pInfo = serverInfo;
            return serverInfo;
        }

        /// <summary>
        /// Démarre le ripper natif
        /// </summary>
        unsafe protected CRipperBase* Start(uint ripMode, CServerInfo* serverInfo)
        {
            // ripMode carries RIPMODE in the low word and WRIPMODE in the high word, as
            // MakeRipMode packs it.
            return CRipperBase.Start(m_pTormeraManager, m_rippingThreadContext, ripMode, serverInfo);
        }

        /// <summary>
        /// Libère le ripper et l'info serveur natifs
        /// </summary>
        unsafe protected void ReleaseUnmanaged()
        {
            // The strings can only be reached through the info block, so they have to be freed
            // before it. NativeMemory.Free does nothing on null, so the two frees below need no
            // check.
            if (m_pInfo != null)
            {
                Marshal.FreeHGlobal(m_pInfo->name);
                Marshal.FreeHGlobal(m_pInfo->mirrorUrl);
            }
            NativeMemory.Free(m_pInfo);
            NativeMemory.Free(m_pRipper);
            // Clearing both pointers turns a second release into a no-op instead of a double free.
            m_pInfo = null;
            m_pRipper = null;
        }
    }
}
