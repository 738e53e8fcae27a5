/*
 * Holds the first map's terrain as a 14 by 14 grid of codes, filled once by the static constructor
 * before first use. GameInfo indexes it as [x/2, z/2], so each cell spans two world units.
 */
using UnityEngine;

public class Map01
{

    public static int[,] map01;

    static Map01()
    {
        // Codes 1 and 2 each appear once, as base tiles; every other cell holds a code from 6 to
        // 15.
        map01 = new int[,]{
        { 6,6,7,8,8,10,10,10,9,9,9,9,7,6},
        { 6,9,7,8,8,10, 1,10,9,15,9,9,8,6},
        { 7,8,6,7,7,9,14,9,7,6,6,7,6,7 },
        { 8,7,6,6,6,7,14,7,6,7,8,9,6,9 },
        {10,10,11,11,14,14,14,12,6,8,7,7,6,7 },
        { 8,7,7,15,14,8,10,12,6,13,13,13,14,13 },
        { 7,8,6,9,14,14,14,14,13,13,6,6,7,7 },
        { 7,7,6,6,13,13,14,14,14,14,9,6,8,7 },
        {13,14,13,13,13,6,12,10,8,14,15,7,7,8 },
        { 7,6,7,7,8,6,12,14,14,14,11,11,10,10 },
        { 9,6,9,8,7,6,7,14,7,6,6,6,7,8 },
        { 7,6,7,6,6,7,9,14,9,7,7,6,8,7 },
        { 6,8,9,9,15,9,10,2,10,8,8,7,9,6 },
        { 6,7,9,9,9,9,10,10,10,8,8,7,6,6 },
    };
    }
}
