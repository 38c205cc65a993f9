/*
 * Helpers for splitting strings, for treating a flat List<object> as a table, and for building or
 * reading simple JSON-like and query strings without a parser. The table methods map a 0-based row
 * and 1-based column to index noCols*row + col - 1, so row 0 fills the first noCols entries, row 1
 * the next noCols, and so on. jsonParseTo is built from getItem and lengthSplit. It cuts a string
 * by a separator and then by quote characters to pick out the text between two quotes.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;
using Unity.Collections.LowLevel.Unsafe;
using UnityEngine.UI;
using TMPro;

[Serializable]
public class Player
{
    public string ID;
}
public class VelnefenFunc : MonoBehaviour
{

    /// <summary>
    /// Splits on the whole separator string, not on single characters. An index that is negative or
    /// past the last piece returns the literal "NULL" instead of throwing.
    /// </summary>
    public string getItem(string splittext, string stringTo, int indexTo)
    {
        string[] SplitToList = splittext.Split(new[] { stringTo }, StringSplitOptions.None);

        if (indexTo >= 0 && SplitToList.Length - 1 >= indexTo)
        {
            string value = SplitToList[indexTo];
            return value;
        }
        else
        {
            string value = "NULL";
            return value;
        }
    }
    /// <summary>
    /// Returns the separator count plus one; a string without the separator, including the empty
    /// string, gives 1.
    /// </summary>
    public int lengthSplit(string splittext, string stringTo)
    {
        string[] SplitToList = splittext.Split(new[] { stringTo }, StringSplitOptions.None);
        return SplitToList.Length;
    }
    public void insertTable(List<object> listTo, int noCols, int row, int col, object itemTo)
    {
        // Simplifies to noCols*row + col - 1: with 2 columns, row 3 column 2 gives 2*4 - (2 - 1) =
        // 7.
        int locateInTable = noCols * (row + 1) - (noCols - (col - 1));
        listTo.Insert(locateInTable, itemTo);
    }
    public object getTable(List<object> listTo, int noCols, int row, int col)
    {
        int locateInTable = noCols * (row + 1) - (noCols - (col - 1));
        return listTo[locateInTable];
    }
    public void replaceTable(List<object> listTo, int noCols, int row, int col, object itemTo)
    {
        int locateInTable = noCols * (row + 1) - (noCols - (col - 1));
        listTo[locateInTable] = itemTo;
    }
    public int noItemsTable(List<object> listTo, int noCols)
    {
        // Integer division, so a trailing partial row is not counted.
        return listTo.Count / noCols;
    }
    public void removeTable(List<object> listTo, int noCols ,int row)
    {
        for(int i = 0; i < noCols; i++)
        {
            // Index noCols*row is the row's first cell. RemoveAt shifts the rest down, so removing
            // at the same index noCols times deletes the whole row.
            listTo.RemoveAt(noCols * (row + 1) - noCols);
        }
    }
    public string jsonParseTo(string JsonTo, string FrontBack, string SplitItem, int POS, string Item1, int POS1, string ExtractItem, int POS2)
    {
        //"back" or "forward"

        if (FrontBack == "back")
        {
            // The piece before the POS-th SplitItem is cut at quotes, which puts quoted strings at
            // odd indices. backLength - 2*POS2 therefore counts POS2 quoted strings back from the
            // end. For {"a":"x","b":"y", there are 9 pieces, and POS2 = 1 gives index 7, which is
            // y.
            int backLength = lengthSplit(getItem(JsonTo, SplitItem, POS - 1), "\"");
            return getItem(getItem(JsonTo, SplitItem, POS - 1), "\"", backLength - (POS2*2));
            
        }
        else if (FrontBack == "forward")
        {

            // Index 2*POS2 - 1 is the POS2-th quoted string of the piece after the POS-th
            // SplitItem. For a piece {"id":"7", POS2 = 2 gives 7.
            return getItem(getItem(JsonTo, SplitItem, POS), "\"", (POS2*2)-1);

        }
        else if (FrontBack == "backfind2")
        {

            // IndexFromLast is the length of the suffix being searched. It starts at 0, and the
            // cap below changes it only when the piece is empty.
            int LengthBtw = getItem(JsonTo, SplitItem, POS - 1).Length;
            
            int IndexFromLast = 0;
            if (IndexFromLast >= LengthBtw)
            {
                IndexFromLast = LengthBtw;
            }

            int TotalCount = 0;
            TotalCount = lengthSplit(getItem(JsonTo, SplitItem, POS - 1).Substring(LengthBtw - IndexFromLast, LengthBtw - (LengthBtw - IndexFromLast)), ExtractItem);

            // Grows the suffix 10 characters at a time until it holds at least POS2 occurrences of
            // ExtractItem or covers the whole piece. TotalCount counts pieces, so it equals
            // occurrences plus one.
            while (TotalCount < (POS2 + 1))
            {
                
                IndexFromLast = IndexFromLast + 10;
                if (IndexFromLast >= LengthBtw)
                {
                    IndexFromLast = LengthBtw;
                }
                TotalCount = lengthSplit(getItem(JsonTo, SplitItem, POS - 1).Substring(LengthBtw - IndexFromLast, LengthBtw - (LengthBtw - IndexFromLast)), ExtractItem);
                
                if (IndexFromLast >= LengthBtw)
                {
                    break;
                }
            }

           // Returns the first quoted string after the earliest ExtractItem inside the final
           // suffix.
           return getItem(getItem(getItem(JsonTo, SplitItem, POS - 1).Substring(LengthBtw - IndexFromLast, LengthBtw - (LengthBtw - IndexFromLast)), ExtractItem, 1), "\"", 1);
           

        }
        else if (FrontBack == "backfind")
        {
            // SplitFind counts ExtractItem occurrences in the piece before the POS-th SplitItem.
            // ItemFind picks the piece after the POS2-th occurrence from the end: 3 occurrences
            // with POS2 = 1 give piece 3, the text after the last one.
            int SplitFind = lengthSplit(getItem(JsonTo, SplitItem, POS - 1), ExtractItem) - 1;
            int ItemFind = SplitFind - POS2 + 1;
            string defaultVal = string.Empty;
            
            // Without SplitItem in the input the result stays an empty string.
            if(JsonTo.Contains(SplitItem))
                defaultVal = getItem(getItem(getItem(JsonTo, SplitItem, POS - 1), ExtractItem, ItemFind), "\"", 1);
            
            return defaultVal;
            
        }
        else
        {

            // With no SplitItem present, POS, Item1 and POS1 are not used. For {"name":"Bob"} with
            // ExtractItem set to "name": (quotes and colon included) and POS2 = 1, the text after
            // it is "Bob"}, and quote piece 1 is Bob.
            if (lengthSplit(JsonTo, SplitItem) == 1)
            { //One Occurrences

                return getItem(getItem(JsonTo, ExtractItem, POS2), "\"", 1);

            }
            else
            { //Many Occurrences (Parent Child Objects)

                // Narrows step by step: piece POS of SplitItem, then piece POS1 of Item1, then
                // piece POS2 of ExtractItem, then the first quoted string. Any out-of-range step
                // yields "NULL", and the later steps then work on that text.
                return getItem(getItem(getItem(getItem(JsonTo, SplitItem, POS), Item1, POS1), ExtractItem, POS2), "\"", 1);

            }
        }
    }
    public string subStringOjya(string value, int start, int end)
    {
        // end is exclusive, and when the string is not longer than end, everything from start is
        // returned. "abcdef" with 1 and 3 gives "bc", and "abc" with 1 and 5 also gives "bc".
        if (value.Length > end)
        {
            value = value.Substring(start, end - start);
        }
        else
        {
            value = value.Substring(start);
        }

        return value;
    }
    public string unicodeDec(string value)
    {
        string dec = Regex.Unescape(value);

        return dec;
    }
    public string dictToString(Dictionary<string, string> d)
    {
        var buffer = new StringBuilder();

        foreach (var kvp in d)
        {
            // Builds key=value pairs joined by '&' in dictionary enumeration order; an empty
            // dictionary gives an empty string.
            buffer.Append(kvp.Key).Append("=").Append(kvp.Value).Append('&');
        }

        string s = buffer.ToString();
        s = s.TrimEnd('&');

        return s;
    }
    public string dictToOGobj(Dictionary<string, string> d)
    {
        var buffer = new StringBuilder();

        foreach (var kvp in d)
        {
            // Wraps each key and value in double quotes as written, giving {"k":"v",...}; an empty
            // dictionary gives {}.
            buffer.Append("\"" + kvp.Key + "\"").Append(":").Append("\"" + kvp.Value + "\"").Append(',');
        }

        string s = buffer.ToString();
        s = "{" + s.TrimEnd(',') + "}";

        return s;
    }
}
