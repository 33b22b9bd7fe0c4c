// Stand-in for the audio kit's AudioController: keeps the set of sound keys playing. No sound is
// made.
using System.Collections.Generic;

public static class AudioController
{
	internal static HashSet<string> sPlaying = new HashSet<string>();

	public static void Play(string _audioID) { sPlaying.Add(_audioID); }
	public static void Stop(string _audioID) { sPlaying.Remove(_audioID); }
	public static bool IsPlaying(string _audioID) { return sPlaying.Contains(_audioID); }
}
