using System;
using System.Collections.Generic;
using System.Linq;

namespace Lending1
{
   public class Utility
   {

       /// <summary>
       /// Trims, then stores each ' as `, e.g. " it's " becomes "it`s"; UiString undoes the swap
       /// but not the trim.
       /// </summary>
       public string SqlString(string s)
       {
           s = s.Trim();
           s = s.Replace("'", "`");
           return s;
       }//end SqlString

       public string UiString(string s)
       {
            s = s.Replace("`", "'");
            return s;
       }

       /// <summary>
       /// Each run of control characters becomes one "; ", e.g. "a\r\nb" gives "a; b".
       /// </summary>
       public string UiString2(string s)
       {
 
           s = UiString(s);
           string result = string.Empty;
           char[] arry = s.ToCharArray();
           bool afterControl = false;

           for (int i = 0; i < arry.Length; i++)
           {
               if (Char.IsControl(arry[i]))
               {
                   if (!afterControl) result += "; ";
                    afterControl = true;
                   continue;
               }
               result += arry[i].ToString();
               afterControl = false;
           }//end for
 
            return result;

       }//end UiString2


       /// <summary>
       /// Input that does not parse, such as "abc", gives 0 instead of throwing.
       /// </summary>
       public double ToDouble( object val)
       {
           string sVal = Uncomma(Convert.ToString(val));
           double outVal = 0;

           try
           {
               outVal = Convert.ToDouble(sVal);
           }catch
            {
            }

            return outVal;

       }//end ToDouble

       /// <summary>
       /// Rounds to two places and groups the integer part: 1234567.5 splits into "1234567" and
       /// "5", the fraction pads to "50", and inserts at positions 4 then 1 give "1, 234, 567.50".
       /// </summary>
       public string Comma( object o)
      {
            string temp = Convert.ToString(o);
            double num = Convert.ToDouble(temp);
            num = Math.Round(num,2);
            temp = num.ToString();
            string[] sNo = new string[2];

            // A whole number gets ".00" so the split below yields a fraction part.
            if (!temp.Contains(".")) temp += ".00";

            sNo = temp.Split(".".ToCharArray());

            if (sNo[1].Length == 1) sNo[1] = sNo[1].PadRight(2, '0');
            if (sNo[0].Length > 3)
            {
                int len = sNo[0].Length;
                int div = len / 3;
                int pos = 0;

                if (div > 0)
                {
                    for (int i = 0; i < div; i++)
                    {
                        pos = len - ((i * 3) + 3);
                        sNo[0] = sNo[0].Insert(pos, ", ");
                    }

                }
            }

            // When the length is a multiple of three, the last insert lands at position 0. For
            // example, "123456" becomes ", 123, 456", so the leading ", " is removed here.
            if (sNo[0][0] == ',')
            {
                sNo[0] = sNo[0].Remove(0, 2);
            }

            if (sNo[0].Length > 1)
            {
                // With a minus sign, a separator can follow it directly, as in "-, 123, 456", so
                // that ", " is removed here.
                if (sNo[0][0] == '-' & sNo[0][1] == ',') sNo[0] = sNo[0].Remove(1, 2);
            }

            return sNo[0] + "." + sNo[1];



       }//end comma

      /// <summary>
      /// Drops every comma and space, e.g. "1, 234.50" becomes "1234.50".
      /// </summary>
      public string Uncomma(object o)
      {
          string val = Convert.ToString(o);
          char[] temp = val.ToCharArray();
          val = string.Empty;
          int index = 0;

          while (index < temp.Length)
          {
              if (temp[index] == ',' | temp[index] == ' ')
              {
                  index++;
                  continue;
              }
              val += temp[index].ToString();
              index++;

          }//end while

          return val;

      }//end Uncomma

   }//End Utility class


}//end Lending namespace
