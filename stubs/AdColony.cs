// Stands in for the AdColony ad service, which can't be had here: a video ad is one printed line,
// and the video ends at once.
public static class AdColony {
	public delegate void VideoFinishedDelegate();

	public static VideoFinishedDelegate OnVideoFinished;

	public static void Configure(string version, string appId, string[] zoneIds) {
	}

	public static void ShowVideoAd() {
		System.Console.WriteLine("AdColony: video ad shown");
		if (OnVideoFinished != null) {
			OnVideoFinished();
		}
	}
}
