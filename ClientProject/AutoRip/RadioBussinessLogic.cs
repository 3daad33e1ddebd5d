/*
 * Forwards each radio call to the native radio tab it was built with: the favourites refresh, the
 * failed-recording message and the kernel's operational and closing notices. The pointer is stored
 * without a check and dereferenced on every call, so the tab has to stay valid for this object's
 * lifetime.
 */
using ActionUtils;

namespace AutoRip
{
	public class RadioBussinessLogic : IRadioBussinessLogic
	{
		private unsafe CRadioTab* m_pRadioTab;
		public unsafe RadioBussinessLogic(CRadioTab* pRadioTab)
		{
			this.m_pRadioTab = pRadioTab;
		}
		public virtual unsafe void RefreshFavorites()
		{
			this.m_pRadioTab->RefreshFavorites();
		}
		public virtual unsafe void ShowFailedRecordingJobMessage()
		{
			this.m_pRadioTab->ShowFailedRecordingJobMessage();
		}
		public virtual RadioBussinessLogic ManagedRadioBussinessLogic
		{
			get
			{
				return this;
			}
		}
		public unsafe void OnTormeraIsOperational(ITormeraActionsMaster actionsMaster)
		{
			this.m_pRadioTab->OnTormeraIsOperational();
		}
		public unsafe void OnTormeraIsClosing()
		{
			this.m_pRadioTab->OnTormeraIsClosing();
		}
	}
}
