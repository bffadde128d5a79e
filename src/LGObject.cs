/*
 * Scene node that carries a string list, an integer type defaulting to 99, and a direction value.
 */
using System.Collections.Generic;
public class LGobject : FNode
{
    public int directionGeneratedFrom;
    public List<string> room = new List<string>();
    public int roomType = 99;
}
