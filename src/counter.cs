public class counter
{
    
// Counts the targets that have fallen; puff adds one for each.
public static int Counter = 0;

}
