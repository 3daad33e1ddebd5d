/*
 * Hosts the radio-ripping logic as one lazily created component that the host kernel drives.
 * initializeComponent joins the reference-counted shared setup in CommonTormeraComponent.
 * initializeBussinessLogic allocates a zeroed native radio tab and builds the business logic
 * around it. Kernel notifications then start and stop operations. Starting runs the post-GUI
 * command step, hands the actions master to the managed logic and subscribes to account changes;
 * stopping undoes the last two.
 */
using ActionUtils;
using TormeraComponents;
using ManagedInterfaces;
using System.Runtime.InteropServices;
namespace AutoRip
{
	public class AutoRipTormeraComponent : ITormeraComponent, ITormeraAccountChangesListener
	{
		private static AutoRipTormeraComponent theComponent;
		private RipperCommandLineExecutor commandLineExecutor;
		private IRadioBussinessLogic bussinessLogic;
		private ITormeraInterfaces tormeraInterfacesProvider;
		private unsafe CRadioTab* m_pRadioTab;
		/// <summary>
		/// Created on the first call; every later call returns that same instance.
		/// </summary>
		public static AutoRipTormeraComponent Instance()
		{
			if (null == AutoRipTormeraComponent.theComponent)
			{
				AutoRipTormeraComponent.theComponent = new AutoRipTormeraComponent();
			}
			return AutoRipTormeraComponent.theComponent;
		}
		public virtual void initializeComponent(ITormeraSettings tormeraSettings)
		{
			CommonTormeraComponent.InitializeComponent(tormeraSettings);
		}
		public virtual void getInterfaces(InterfacesCollector collector)
		{
		}
		[return: MarshalAs(UnmanagedType.U1)]
		public virtual unsafe bool initializeBussinessLogic(ITormeraInterfaces tormeraInterfaces, [MarshalAs(UnmanagedType.U1)] bool appWasStartedByICE)
		{
			this.tormeraInterfacesProvider = tormeraInterfaces;
			// The memory is zero-filled so every field of the native tab starts at zero before
			// RadioBussinessLogic gets the pointer, which stays in m_pRadioTab.
			this.m_pRadioTab = (CRadioTab*)NativeMemory.AllocZeroed((nuint)sizeof(CRadioTab));
			this.bussinessLogic = new RadioBussinessLogic(this.m_pRadioTab);
			return true;
		}
		/// <summary>
		/// Notifications other than operational and closing are ignored.
		/// </summary>
		public virtual void onNotificationFromKernel(ETormeraNotifications notification)
		{
			if (ETormeraNotifications.TormeraIsOperational == notification)
			{
				this.StartOperations();
			}
			else if (ETormeraNotifications.TormeraIsClosing == notification)
			{
				this.StopOperations();
			}
		}
		public virtual void uninitializeComponent()
		{
			CommonTormeraComponent.UninitializeComponent();
		}
		public virtual IComponentThreadSafeOperations getComponentThreadSafeOperations()
		{
			return null;
		}
		/// <summary>
		/// This only reaches the object after StartOperations registers it as a listener;
		/// newAccount and keepSyncData are not used, and favorites are reloaded.
		/// </summary>
		public virtual void onAccountChanged(ITormeraLoginAccount newAccount, [MarshalAs(UnmanagedType.U1)] bool keepSyncData)
		{
			this.bussinessLogic.RefreshFavorites();
		}
		public IRadioBussinessLogic GetBussinessLogic()
		{
			return this.bussinessLogic;
		}
		/// <summary>
		/// initializeBussinessLogic must have run first, because the constructor leaves
		/// bussinessLogic null and every step here dereferences it.
		/// </summary>
		private void StartOperations()
		{
			this.commandLineExecutor.ExecutePostGuiCmd(this.bussinessLogic);
			this.bussinessLogic.ManagedRadioBussinessLogic.OnTormeraIsOperational(this.tormeraInterfacesProvider.getTormeraActionsMaster());
			this.tormeraInterfacesProvider.getTormeraLogin().RegisterAccountChangesListener(this);
			this.bussinessLogic.ShowFailedRecordingJobMessage();
		}
		private void StopOperations()
		{
			this.bussinessLogic.ManagedRadioBussinessLogic.OnTormeraIsClosing();
			this.tormeraInterfacesProvider.getTormeraLogin().UnregisterAccountChangesListener(this);
		}
		private void DisplayFailedScheduledRecordings()
		{
		}
		private unsafe AutoRipTormeraComponent()
		{
			this.bussinessLogic = null;
			this.m_pRadioTab = null;
			this.commandLineExecutor = new RipperCommandLineExecutor();
		}
	}
}
