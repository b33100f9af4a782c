/*
 * Data holder for one SlidePicUrl row, mapped by property name; its int fields are always written
 * on insert and update.
 */
namespace CALRELIO.Model
{
    /// <summary>
    /// 幻灯片与广告位（表 SlidePicUrl，types 1 幻灯片，2 广告位）
    /// </summary>
    public class SlidePicUrl
    {
        public int id { get; set; }
        public string pic { get; set; }
        public string url { get; set; }
        public int orders { get; set; }
        public string name { get; set; }
        public int types { get; set; }
        public int states { get; set; }
    }
}
