// Stand-in for the game's ItemDrop component (global namespace, as in the game): only the fields the mods set.
public class ItemDrop
{
    public ItemData m_itemData = new ItemData();

    public class ItemData
    {
        public SharedData m_shared = new SharedData();

        public class SharedData
        {
            public string m_name;
            public string m_description;
        }
    }
}
