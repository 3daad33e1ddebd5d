// The Tormera kernel's part, and no more: it hands the components their native settings and its
// interfaces, and drives them in the kernel's order.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using ActionUtils;
using AutoRip;
using ManagedInterfaces;
using Wishlist;

/// <summary>
/// Kernel implements the settings, interfaces, features-validator and actions-master contracts
/// itself, so several getters below hand back this instance rather than a separate object.
/// </summary>
public unsafe class Kernel : ITormeraSettings, ITormeraInterfaces, IFeaturesValidator, ITormeraActionsMaster
{
	/// <summary>
	/// Each native block is zero-filled, so every field starts at zero or false; the getters wrap
	/// these same addresses in IntPtr, so values written through these pointers are what components
	/// read.
	/// </summary>
	public RSConfig* config = (RSConfig*)NativeMemory.AllocZeroed((nuint)sizeof(RSConfig));
	public CRSModule* module = (CRSModule*)NativeMemory.AllocZeroed((nuint)sizeof(CRSModule));
	public CTranslatableStrings* strings = (CTranslatableStrings*)NativeMemory.AllocZeroed((nuint)sizeof(CTranslatableStrings));
	public ITormeraManager* manager = (ITormeraManager*)NativeMemory.AllocZeroed((nuint)sizeof(ITormeraManager));
	/// <summary>
	/// Holds whatever SetLanguageInDll last stored; nothing else here reads or changes it.
	/// </summary>
	public int language;
	public KernelLogin login = new KernelLogin();
	public WishlistChangesNotifier notifier = new WishlistChangesNotifier();
	/// <summary>
	/// Never set in this class, so getSearchStarter returns null unless another caller assigns this
	/// field.
	/// </summary>
	public ISearchStarter searchStarter;
	public InterfacesCollector collector = new InterfacesCollector();
	/// <summary>
	/// The array order is the order every Start and Stop phase visits the components.
	/// </summary>
	public ITormeraComponent[] components = { AutoRipTormeraComponent.Instance(), WishlistTormeraComponent.Instance(), new DvdRipperComponent() };

	/// <summary>
	/// Each phase finishes for all components before the next begins, so every component's
	/// interfaces are in collector before any business logic is initialised, and the operational
	/// notice comes only after all of it.
	/// </summary>
	public void Start()
	{
		foreach (ITormeraComponent component in components)
		{
			component.initializeComponent(this);
		}
		foreach (ITormeraComponent component in components)
		{
			component.getInterfaces(collector);
		}
		foreach (ITormeraComponent component in components)
		{
			component.initializeBussinessLogic(this, false);
		}
		foreach (ITormeraComponent component in components)
		{
			component.onNotificationFromKernel(ETormeraNotifications.TormeraIsOperational);
		}
	}

	/// <summary>
	/// Every component is told the kernel is closing before any of them is uninitialised.
	/// </summary>
	public void Stop()
	{
		foreach (ITormeraComponent component in components)
		{
			component.onNotificationFromKernel(ETormeraNotifications.TormeraIsClosing);
		}
		foreach (ITormeraComponent component in components)
		{
			component.uninitializeComponent();
		}
	}

	/// <summary>
	/// Returns the address of the shared block itself, not a copy of it.
	/// </summary>
	public IntPtr getUnmanagedRSConfig()
	{
		return new IntPtr(config);
	}

	public IntPtr getUnmanagedModuleInfo()
	{
		return new IntPtr(module);
	}

	public IntPtr getTranslatableStrings()
	{
		return new IntPtr(strings);
	}

	public void SetLanguageInDll(int language)
	{
		this.language = language;
	}

	public ITormeraActionsMaster getTormeraActionsMaster()
	{
		return this;
	}

	public ITormeraLogin getTormeraLogin()
	{
		return login;
	}

	public IWishlistChangesNotifier getWishlistChangesNotifier()
	{
		return notifier;
	}

	public IFeaturesValidator getFeaturesValidator()
	{
		return this;
	}

	public IntPtr getTormeraManager()
	{
		return new IntPtr(manager);
	}

	public ISearchStarter getSearchStarter()
	{
		return searchStarter;
	}
}

public class KernelLogin : ITormeraLogin, ITormeraLoginAccount
{
	/// <summary>
	/// Listeners are kept in registration order; registering the same listener twice adds it twice,
	/// and Remove drops only one entry.
	/// </summary>
	public List<ITormeraAccountChangesListener> listeners = new List<ITormeraAccountChangesListener>();

	public void RegisterAccountChangesListener(ITormeraAccountChangesListener listener)
	{
		listeners.Add(listener);
	}

	public void UnregisterAccountChangesListener(ITormeraAccountChangesListener listener)
	{
		listeners.Remove(listener);
	}

	// the account changed: the login tells its listeners
	public void ChangeAccount()
	{
		// Iterating a snapshot lets a listener unregister during its callback without breaking the
		// enumeration.
		foreach (ITormeraAccountChangesListener listener in listeners.ToArray())
		{
			// The login passes itself as the account object.
			listener.onAccountChanged(this, false);
		}
	}
}

public class WishlistChangesNotifier : IWishlistChangesNotifier
{
	/// <summary>
	/// Listeners can only be added here; nothing removes or notifies them.
	/// </summary>
	public List<IWishlistChangesListener> listeners = new List<IWishlistChangesListener>();

	public void AddListener(IWishlistChangesListener listener)
	{
		listeners.Add(listener);
	}
}

// what the DVD detector passes on
public class DvdListener : IMediaDetectorListener
{
	/// <summary>
	/// Each event's text is kept in arrival order.
	/// </summary>
	public List<string> events = new List<string>();

	public void onMediaInserted(string driveLetter, string volumeName)
	{
		events.Add("DVD inserted: " + driveLetter + " (" + volumeName + ")");
		// Prints the entry just added.
		Console.WriteLine(events[events.Count - 1]);
	}

	public void onMediaRemoved(string driveLetter)
	{
		events.Add("DVD removed: " + driveLetter);
		Console.WriteLine(events[events.Count - 1]);
	}
}
