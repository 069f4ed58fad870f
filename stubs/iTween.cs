// Stand-in for the iTween tweening library: only the enum the game's Button names.
public class iTween {
	public enum EaseType { linear }
}
