/// <summary>
/// Holds a running total score and raises the static ScoreEvent with the new total on every
/// assignment, including each add_score call.
/// </summary>
public class UIScore {
    public delegate void RefreshScore(int score);
    public static event RefreshScore ScoreEvent;

    private int total_score;
    public int TotalScore { get { return total_score; } set { total_score = value; if (ScoreEvent != null) ScoreEvent(total_score); } }

    public void add_score(int score) {
        TotalScore += score;
    }
}
