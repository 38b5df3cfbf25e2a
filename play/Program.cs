// The start: what Unity's player would do for this game. Its scenes come with the start's issue.
public static class Program
{
    public static void Main(string[] args)
    {
    }
}
