// Stand-in for the ids of a challenge player of the challenges web service.
public class PlayerIdCollection
{
    public string FacebookId { get; }
}
