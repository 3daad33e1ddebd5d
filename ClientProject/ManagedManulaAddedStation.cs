/*
 * Carries the fields of a manually added station as plain in-memory values behind the station and
 * server-item interfaces. Disposal follows the dispose pattern without a finalizer, so within this
 * class only Dispose() ever calls Dispose(bool), and always with true.
 */
using AutoRip;
using System;
using System.Runtime.InteropServices;

internal class ManagedManulaAddedStation : IManualAddedStation, IRTListServerItem, IDisposable
{
	private int _streamId;
	private int _stationId;
	private string _name;
	private string _mirrorUrl;
	private int _bitrate;
	private eStreamType _streamType;
	private string _countryCode;
	public ManagedManulaAddedStation()
	{
	}
	private void ReleaseResources()
	{
	}
	public virtual int StreamId
	{
		get
		{
			return this._streamId;
		}
		set
		{
			this._streamId = value;
		}
	}
	public virtual int StationId
	{
		get
		{
			return this._stationId;
		}
		set
		{
			this._stationId = value;
		}
	}
	public virtual string Name
	{
		get
		{
			return this._name;
		}
		set
		{
			this._name = value;
		}
	}
	public virtual string MirrorUrl
	{
		get
		{
			return this._mirrorUrl;
		}
		set
		{
			this._mirrorUrl = value;
		}
	}
	public virtual int Bitrate
	{
		get
		{
			return this._bitrate;
		}
		set
		{
			this._bitrate = value;
		}
	}
	public virtual string CountryCode
	{
		get
		{
			return this._countryCode;
		}
		set
		{
			this._countryCode = value;
		}
	}
	/// <summary>
	/// This property is set-only: the value is stored in _streamType, but this class exposes no
	/// getter for it.
	/// </summary>
	public virtual eStreamType StreamType
	{
		set
		{
			this._streamType = value;
		}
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
