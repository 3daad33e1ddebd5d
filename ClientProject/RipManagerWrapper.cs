/*
 * Holds a native manager pointer, a native ripping-thread context and the business logic, and
 * builds one RippingWrapper per server item from them. Disposal frees neither pointer.
 */
using AutoRip;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal unsafe class RipManagerWrapper : IRipManagerWrapper, IDisposable
{
	protected unsafe ITormeraManager* m_pTormeraManager;
	protected unsafe IRippingThreadContext* m_rippingThreadContext;
	protected IRadioBussinessLogic _bsLogic;
	public unsafe RipManagerWrapper(ITormeraManager* tormeraManager, IRippingThreadContext* ctx, IRadioBussinessLogic bsLogic)
	{
		this.m_pTormeraManager = tormeraManager;
		this.m_rippingThreadContext = ctx;
		this._bsLogic = bsLogic;
	}
	private void ReleaseResources()
	{
	}
	/// <summary>
	/// Each call returns a new wrapper that shares the same context and logic; the manager pointer
	/// is handed over in a separate SetTormeraManager step.
	/// </summary>
	public virtual unsafe IRippingWrapper CreateRippingWrapper(IRTListServerItem itm)
	{
		RippingWrapper rippingWrapper = new RippingWrapper(itm, this.m_rippingThreadContext, this._bsLogic);
		rippingWrapper.SetTormeraManager(this.m_pTormeraManager);
		return rippingWrapper;
	}
	protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		if (disposing)
		{
			this.ReleaseResources();
		}
	}
	public void Dispose()
	{
		this.Dispose(true);
		GC.SuppressFinalize(this);
	}
}
