/*
 * Static helpers that turn the current time into a second-based timestamp string relative to the
 * 1970 epoch and back, return time strings, and map menu type codes to display labels.
 */
using System;
namespace CALRELIO.Web
{
   public class PublicMethod
    {
       //获取当前Unix的时间
       public static string GetUnixTime()
       {
           // The epoch is converted to local time so it can be subtracted from the local
           // DateTime.Now.
           DateTime TIME1970 = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
           string Ticks;
           DateTime d1 = DateTime.Now;
           // Round-tripping through ToString drops fractions of a second.
           d1 = DateTime.Parse(d1.ToString());
           Ticks = d1.Subtract(TIME1970).Ticks.ToString();
           // A tick is 100 ns, so cutting seven digits gives seconds; 1000 seconds is 10000000000
           // ticks, which becomes "1000".
           return Ticks.Substring(0, (Ticks.Length - 7));
       }

       //获取当前系统时间
       public static string GetSystemTime()
       {
           return DateTime.Now.ToString();
       }
       //输出当前时间转换的时间
       public static string OutSystemTime(String timestring)
       {
           try
           {
               DateTime TIME1970 = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
               // This undoes GetUnixTime by appending seven zeros to turn seconds back into ticks;
               // any parse or overflow failure falls to the fixed date below.
               long time = long.Parse(timestring + "0000000");
               TimeSpan toNow = new TimeSpan(time);
               return TIME1970.Add(toNow).ToString();

           }
           catch
           {
               return "2014-01-01";
           }
       }
       /// <summary>
       /// 获取系统当前时间的Ticks
       /// </summary>
       public static string OutTimeTicks()
       {
           return DateTime.Now.Ticks.ToString();
       }

       /// <summary>
       /// 菜单准换方法，返回菜单类型名称
       /// </summary>
       /// <param name="menutype"></param>
       public static string MenuType(string menutype)
       {
           // Codes "1" to "4" have labels; null, empty or any other code returns the same unknown
           // label.
           if (!string.IsNullOrEmpty(menutype))
           {
               switch (menutype)
               {
                   case "1":
                       return "文章列表型";

                   case "2":
                       return "图片列表型";

                   case "3":
                       return "单页文章型";

                   case "4":
                       return "跳转链接";
                   default:
                       return "未知";

               }

           }
           else
           {
               return "未知";
           }
       }




    }
}
