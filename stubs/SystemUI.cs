// Stand-in for ArcGIS Engine (ESRI.ArcGIS.esriSystem and ESRI.ArcGIS.SystemUI), which can't be had
// here: the array and the command, tool and toolbar definition interfaces that a host calls.
using System.Collections.Generic;

namespace ESRI.ArcGIS.esriSystem
{
    /// <summary>
    /// Declares only the array, command, tool and toolbar members used here; ArcGIS Engine's
    /// IArray, ICommand and ITool also have others, such as Remove, Enabled and OnDblClick.
    /// </summary>
    public interface IArray
    {
        int Count { get; }
        object get_Element(int index);
        void Add(object unk);
    }

    public class ArrayClass : IArray
    {
        private readonly List<object> m_Items = new List<object>();
        public int Count { get { return m_Items.Count; } }
        public object get_Element(int index) { return m_Items[index]; }
        public void Add(object unk) { m_Items.Add(unk); }
    }
}

namespace ESRI.ArcGIS.SystemUI
{
    public interface ICommand
    {
        string Caption { get; }
        string Name { get; }
        void OnCreate(object hook);
        void OnClick();
    }

    public interface ITool
    {
        int Cursor { get; }
        void OnMouseDown(int button, int shift, int x, int y);
        void OnMouseMove(int button, int shift, int x, int y);
        void OnMouseUp(int button, int shift, int x, int y);
    }

    public interface IItemDef
    {
        string ID { get; set; }
    }

    public class ItemDefClass : IItemDef
    {
        public string ID { get; set; }
    }

    public interface IToolBarDef
    {
        string Caption { get; }
        string Name { get; }
        int ItemCount { get; }
        void GetItemInfo(int pos, IItemDef itemDef);
    }
}
