namespace CALRELIO.Factory
{
    public class StaticGenerated
    {
        public bool StaticIndex() { return false; }
        public string StaticMenu_ArtList(string menuId) { return ""; }
        public string StaticMenu_All() { return ""; }
        public string StaticArtForMenu(string menuId) { return ""; }
        public string StaticArtALl() { return ""; }
        public bool StaticMessageBoard() { return false; }
        public bool StaticProductOrder() { return false; }
        public void StaticSearch() { }
    }
}
