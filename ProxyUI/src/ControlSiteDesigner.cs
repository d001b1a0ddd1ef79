/*
 * When a new component is dropped in the designer, this sets its writable Control-typed property
 * named by the string below to the first component in the same design container.
 */
using System.Collections;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel.Design;
using System.ComponentModel;

sealed class ControlSiteDesigner : ComponentDesigner
{
    public ControlSiteDesigner()
    {
    }

    public override void InitializeNewComponent(IDictionary defaultValues)
    {
        base.InitializeNewComponent(defaultValues);
        PropertyDescriptor pictureProp = TypeDescriptor.GetProperties(Component)["NrPuya"];
        if (pictureProp != null && pictureProp.PropertyType == typeof(System.Windows.Forms.Control) && !pictureProp.IsReadOnly)
        {
            // The cast throws if the first component in the container is not a Control.
            pictureProp.SetValue(Component, (Control)Component.Site.Container.Components[0]);
        }
    }
}
