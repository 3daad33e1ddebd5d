/*
 * Checks that JSON answers deserialise into the jData types. A lower-case mediatype key fills
 * Mediatype, and fields missing from the JSON keep the types' defaults of NotSetTitle and -1.
 */
using System.Text.Json;
using jData;
using Xunit;

public class JDataTests
{
	[Fact]
	public void ServerAnswersReadIntoTheTypes()
	{
		Podcast podcast = JsonSerializer.Deserialize<Podcast>(
			"{\"name\":\"Tech Talk\",\"podcastId\":7,\"latestEpisode\":{\"Title\":\"Episode 1\",\"mediatype\":\"audio/mpeg\"}}");
		Assert.Equal(("Tech Talk", 7, "Episode 1"), (podcast.name, podcast.podcastId, podcast.latestEpisode.Title));
		Assert.Equal("audio/mpeg", podcast.latestEpisode.Mediatype);

		ResultSet resultSet = JsonSerializer.Deserialize<ResultSet>("{\"Title\":\"Jazz\"}");
		// Only Title is present in this JSON, so the other two fields show their defaults.
		Assert.Equal(("Jazz", ResultSet.NotSetTitle, -1), (resultSet.Title, resultSet.MassRecordingTitle, resultSet.TotalStationsCount));
		Assert.Equal(-1, JsonSerializer.Deserialize<StreamMirrors>("{}").StreamId);
	}
}
