// Stand-in for the MoviePlayer video plug-in: no decoding, only the frame counter.
using UnityEngine;

/// <summary>videoFrame advances at 30 frames a second of simulated time while the object is active,
/// up to movie.demux.videoStreamInfo.frameCount (set by the scene).</summary>
public class MoviePlayer : MonoBehaviour
{
	public class VideoStreamInfo { public int frameCount; }
	public class Demux { public VideoStreamInfo videoStreamInfo = new VideoStreamInfo(); }
	public class Movie { public Demux demux = new Demux(); }

	public const float FramesPerSecond = 30f;
	public Movie movie = new Movie();
	double played;
	int frame;

	/// <summary>The current frame; setting it seeks there.</summary>
	public int videoFrame
	{
		get { return frame; }
		set { frame = value; played = value / FramesPerSecond; }
	}

	void Update()
	{
		played += Time.deltaTime;
		frame = System.Math.Min(movie.demux.videoStreamInfo.frameCount, (int)(played * FramesPerSecond + 1e-4));
	}
}
