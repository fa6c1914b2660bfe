// Stand-in for the device plug-ins' property-dialog framework (CommonDeviceProperties.PropSectionControl,
// SectionEntity, PropertyEntity, ListPropertyEntity, SectionsDialog, AutoSizeCollapsible): a dialog lists
// sections; each section declares its properties, shows the values the dialog gives it and hands back
// the values the user edited, and tells the dialog which property changed.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Fenvevo.Device.Applications.CommonDeviceProperties
{
    /// <summary>One device setting: its id, value and state in the dialog.</summary>
    public class PropertyEntity
    {
        public PropertyEntity(int propertyId)
        {
            PropertyID = propertyId;
        }

        public int PropertyID { get; private set; }

        public object Value { get; set; }

        public bool IsChanged { get; set; }

        public bool IsPropertyRendered { get; set; }
    }

    /// <summary>A setting whose value is a list; Values are the choices the device offers.</summary>
    public class ListPropertyEntity : PropertyEntity
    {
        public ListPropertyEntity(int propertyId) : base(propertyId)
        {
            Values = new List<string>();
        }

        public List<string> Values { get; set; }
    }

    /// <summary>The properties of one section.</summary>
    public class SectionEntity
    {
        private readonly List<PropertyEntity> properties = new List<PropertyEntity>();

        public IList<PropertyEntity> Properties
        {
            get { return properties; }
        }

        public void AddProperties(PropertyEntity[] entities)
        {
            properties.AddRange(entities);
        }
    }

    /// <summary>A section of the property dialog.</summary>
    public class PropSectionControl : UserControl
    {
        private SectionEntity section;

        /// <summary>Device whose settings are shown; empty when several devices are set at once.</summary>
        public string DeviceId { get; set; }

        /// <summary>True when the dialog sets many devices at once.</summary>
        public bool MultiSetStyle { get; set; }

        /// <summary>The dialog that shows the section.</summary>
        public Form Owner { get; set; }

        public virtual string SectionId { get; set; }

        /// <summary>The collapsible panel of the section.</summary>
        public virtual Panel SectionPanel
        {
            get { return null; }
        }

        protected virtual Panel FlowPanel
        {
            get { return null; }
        }

        /// <summary>The section's properties; declared by InitSectionEntity on first use.</summary>
        public SectionEntity Section
        {
            get
            {
                if (section == null)
                {
                    section = InitSectionEntity();
                }
                return section;
            }
        }

        protected virtual SectionEntity InitSectionEntity()
        {
            return new SectionEntity();
        }

        public PropertyEntity GetPropertyById(int propertyId)
        {
            foreach (PropertyEntity property in Section.Properties)
            {
                if (property.PropertyID == propertyId)
                {
                    return property;
                }
            }
            return null;
        }

        /// <summary>Shows the property's current value.</summary>
        public void Render(PropertyEntity property)
        {
            RenderPropertyValue(property);
        }

        /// <summary>The value of the property as the user left it.</summary>
        public object GetValue(PropertyEntity property)
        {
            return GetPropertyValue(property);
        }

        protected virtual object GetPropertyValue(PropertyEntity property)
        {
            return property.Value;
        }

        protected virtual void RenderPropertyValue(PropertyEntity property)
        {
            property.IsPropertyRendered = true;
        }

        /// <summary>Fits the section's height to what its panel shows.</summary>
        public void NormalizeSize()
        {
            if (SectionPanel != null)
            {
                Height = SectionPanel.GetPreferredSize(Size.Empty).Height;
            }
        }

        protected void cpnlSection_OnPanelExpanding(object sender, EventArgs e)
        {
            NormalizeSize();
        }
    }

    /// <summary>The property dialog: hears about each changed property.</summary>
    public class SectionsDialog : Form
    {
        private readonly List<PropertyEntity> changed = new List<PropertyEntity>();

        public event EventHandler PropertyChanged;

        public IList<PropertyEntity> ChangedProperties
        {
            get { return changed; }
        }

        public void NotifyAboutPropertyChanged(PropertyEntity property)
        {
            if (property != null && !changed.Contains(property))
            {
                changed.Add(property);
            }
            if (PropertyChanged != null)
            {
                PropertyChanged(this, EventArgs.Empty);
            }
        }
    }

    /// <summary>A panel with a title bar that collapses and expands its contents; its preferred height is
    /// the title's and, when expanded, its contents'.</summary>
    public class AutoSizeCollapsible : Panel
    {
        private readonly Label title = new Label();
        private bool collapsed;
        private int expandedHeight;

        public event EventHandler PanelExpanding;

        public AutoSizeCollapsible(IContainer container)
        {
            container.Add(this);
            title.Dock = DockStyle.Top;
            title.Height = 20;
            title.Click += delegate { Collapsed = !Collapsed; };
            Controls.Add(title);
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            // Docked last, so that the title keeps the top and the contents fill what is below it.
            title.SendToBack();
        }

        public override Size GetPreferredSize(Size proposedSize)
        {
            int height = title.Height;
            foreach (Control child in Controls)
            {
                if (child != title && !collapsed)
                {
                    height += child.GetPreferredSize(new Size(Width, 0)).Height;
                }
            }
            return new Size(Width, height);
        }

        public Color TitleBackColor
        {
            get { return title.BackColor; }
            set { title.BackColor = value; }
        }

        public Color TitleForeColor
        {
            get { return title.ForeColor; }
            set { title.ForeColor = value; }
        }

        public Color FocusedTitleColor { get; set; }

        public override string Text
        {
            get { return title.Text; }
            set { title.Text = value; }
        }

        public bool Collapsed
        {
            get { return collapsed; }
            set
            {
                if (collapsed == value)
                {
                    return;
                }
                collapsed = value;
                if (collapsed)
                {
                    expandedHeight = Height;
                    Height = title.Height;
                }
                else
                {
                    Height = Math.Max(expandedHeight, title.Height);
                }
                if (PanelExpanding != null)
                {
                    PanelExpanding(this, EventArgs.Empty);
                }
            }
        }
    }
}
