public class ScoresManager
{
    public static ScoresManager Instance { get { throw new System.NotImplementedException(); } }
    public ScoreValues Score { get { throw new System.NotImplementedException(); } }
    public ScoreValues Coins { get { throw new System.NotImplementedException(); } }
    public float BaseScoreWinRaceBasic { get { throw new System.NotImplementedException(); } }
    public float BaseScoreWinRaceMedium { get { throw new System.NotImplementedException(); } }
    public float BaseScoreWinRaceHard { get { throw new System.NotImplementedException(); } }
    public float BaseScoreWinRaceExtreme { get { throw new System.NotImplementedException(); } }
    public float CoeficienteScoreCoins { get { throw new System.NotImplementedException(); } }
    public float MultiplicadorCoinsIAP { get { throw new System.NotImplementedException(); } }
    public int Checkpoints { get { throw new System.NotImplementedException(); } }
    public float Distance { get { throw new System.NotImplementedException(); } }
    public float BadDirectionSeconds { get { throw new System.NotImplementedException(); } }
    public float HighSpeedTime { get { throw new System.NotImplementedException(); } }
    public int Overtakes { get { throw new System.NotImplementedException(); } }
}
