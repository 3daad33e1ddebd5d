/*
 * Declares the contracts the AutoRip side works through. A manager wrapper builds a ripping
 * wrapper from a station item, which carries ids, name, mirror URL and bitrate, and the ripping
 * wrapper can then be started in four modes. The radio business logic refreshes favourites, shows
 * failed recording jobs and hands out its concrete class.
 */
namespace AutoRip
{
	public interface IRippingContextConfig
	{
	}
	public interface IRippingWrapper
	{
		void StartManual(bool countinous);
		void StartAutomatic();
		void StartRecordingTimer();
		void StartPlayOnly();
	}
	public interface IRipManagerWrapper
	{
		IRippingWrapper CreateRippingWrapper(IRTListServerItem itm);
	}
	public interface IRTListServerItem
	{
		int StationId { get; }
		int StreamId { get; }
		string Name { get; }
		string MirrorUrl { get; }
		int Bitrate { get; }
	}
	public interface IRadioBussinessLogic
	{
		void RefreshFavorites();
		void ShowFailedRecordingJobMessage();
		/// <summary>
		/// The shown implementation returns itself, which gives interface holders its other public
		/// members, such as the notice handlers.
		/// </summary>
		RadioBussinessLogic ManagedRadioBussinessLogic { get; }
	}
	public interface IManualAddedStation
	{
	}
	public enum eStreamType
	{
	}
	public interface ISocialRadioTrack
	{
	}
	public interface ISocialRadioLink
	{
	}
}
