/*
 * Plain data holders for stations, podcasts, episodes and navigation entries, with no behaviour
 * beyond constructor defaults and one shared backing field. Navigable gives its subclasses a
 * Target string. ResultSet wraps a heterogeneous list together with title, context and count
 * fields. Some counts start at -1 so that "not known yet" can be told apart from a real zero.
 * PodcastEpisode accepts its media type through either of two differently cased properties.
 */
using System;
using System.Collections.Generic;

namespace jData
{
	/// <summary>
	/// Base for Artist, Label and Country, each of which inherits the Target string.
	/// </summary>
	public class Navigable
	{
		public string Target { get; set; }
	}

	public class Artist : Navigable
	{
		public string Name { get; set; }
		public int Count { get; set; }
	}

	public class Static
	{
		public string Text { get; set; }
	}

	/// <summary>
	/// Data is a List&lt;object&gt;, so one result can carry items of different classes, and
	/// callers have to check each item's type before using it.
	/// </summary>
	public class ResultSet
	{ 
		/// <summary>
		/// Public, static and not readonly, so changing it changes the default title for ResultSet
		/// instances built afterwards. Comparing MassRecordingTitle with this value shows whether a
		/// title was ever assigned.
		/// </summary>
		public static string NotSetTitle = "n o t s e t";
		public string Context { get; set; }
		public List<object> Data { get; set; }
		public string Title { get; set; }
		public int TotalCount { get; set; }
		public string MassRecordingTitle { get; set; }
		public string MassRecordingContext { get; set; }
		public int TotalStationsCount { get; set; }
		public int FilterStationsCount { get; set; }

		public ResultSet()
		{
			Context = string.Empty;
			Data = new List<object>();
			Title = string.Empty;
			TotalCount = 0;
			MassRecordingTitle = NotSetTitle;
			MassRecordingContext = string.Empty;
			// -1 means the count is unknown, which keeps it distinct from a real count of 0.
			// StationsCount uses the same convention.
			TotalStationsCount = -1;
			FilterStationsCount = -1;
		}
	}


	public class Label : Navigable
	{
		public string Text { get; set; }
		public int Placeholder { get; set; }
		public string Logo { get; set; }
	}

	public class Podcast
	{
		public string Logo { get; set; }
		public string comment { get; set; }
		public string email { get; set; }
		public Int32 language { get; set; }
		public PodcastEpisode latestEpisode { get; set; }
		public string podcastMediatype { get; set; }
		public string name { get; set; }
		public string podcastAuthor { get; set; }
		public Int32 podcastId { get; set; }
		public string podcastUrl { get; set; }
		public Int32 rank { get; set; }
		public string server { get; set; }
		public Int32 episodeCount { get; set; }
	}


	public class StreamMirrors
	{
		public StreamMirrors()
		{
			// Only StreamId gets a default of -1. Mirrors is not initialized and stays null until
			// it is assigned.
			StreamId = -1;
		}
		public Int32 StreamId { get; set; }
		public List<string> Mirrors { get; set; }
	}

	public class StationsCount
	{
		public StationsCount()
		{
			TotalStationsCount = -1;
			FilterStationsCount = -1;
		}
		public Int32 TotalStationsCount { get; set; }
		public Int32 FilterStationsCount { get; set; }
	}

	public class Station
	{
		public Int32 StationId { get; set; }
		public string Name { get; set; }
		public string Country { get; set; }
		public string PlsUrl { get; set; }
		public string StreamUrl { get; set; }
		public Int32 Bitrate { get; set; }
		public Int32 StreamType { get; set; }
		public Int32 StreamId { get; set; }
		public Int32 CutQuality { get; set; }
		public Int32 Ranking { get; set; }
		public string Logo { get; set; }
		public string Title { get; set; }
		public string Artist { get; set; }
		public Int32 Age { get; set; }
		public Int32 Tags { get; set; }
		public Int32 Color { get; set; }
		public string Cover { get; set; }
		public string WebSite { get; set; }
	}
	public class Country : Navigable
	{
		public string Name { get; set; }
		public int Count { get; set; }
		public string CountryCode { get; set; }
		public string GenreName { get; set; }
		public string GenreLogo { get; set; }
		public int GenreWidth { get; set; }
		public int GenreHeight { get; set; }
	}

	public class PodcastEpisode
	{
		/// <summary>
		/// Single backing field shared by the Mediatype and mediatype properties.
		/// </summary>
		private string _Mediatype;

		public string Author { get; set; }
		public string Description { get; set; }
		public Int32 episodeId { get; set; }
		public Int32 podcastId { get; set; }
		public string PubDate { get; set; }
		public string Title { get; set; }
		public string Url { get; set; }
		public string Mediatype { get { return _Mediatype; } set { _Mediatype = value; } }
		/// <summary>
		/// This setter is write-only and writes the same field as Mediatype, so whichever of the
		/// two is assigned last wins. The value can only be read back through Mediatype.
		/// </summary>
		public string mediatype { set { _Mediatype = value; } }
	}

	/// <summary>
	/// Flattens every Podcast property except latestEpisode together with every PodcastEpisode
	/// property into one object. Here Mediatype is a plain auto-property that is unrelated to
	/// podcastMediatype.
	/// </summary>
	public class PodcastEpisodeSearchResult
	{
		public Int32 podcastId { get; set; }
		public string name { get; set; }
		public string podcastUrl { get; set; }
		public string server { get; set; }
		public string comment { get; set; }
		public string podcastAuthor { get; set; }
		public Int32 language { get; set; }
		public string email { get; set; }
		public string Logo { get; set; }
		public string podcastMediatype { get; set; }
		public Int32 rank { get; set; }
		public Int32 episodeCount { get; set; }

		public Int32 episodeId { get; set; }
		public string Title { get; set; }
		public string Author { get; set; }
		public string Description { get; set; }
		public string Url { get; set; }
		public string PubDate { get; set; }
		public string Mediatype { get; set; }
	}

}
