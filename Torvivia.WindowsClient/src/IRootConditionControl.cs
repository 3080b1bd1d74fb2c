/*
 * A localizable component exposing Click, Layout and Paint events, its height, a focus call and a
 * ShowToolboxItem event. It converts its state into a Condition through ToCondition, which may
 * return null; the caller passes a showError flag.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using LanbeVo;
using Torvivia.WindowsClient.TorviviaServiceReference;
using JetBrains.ReSharper.Annotations;

namespace Torvivia.WindowsClient
{
    public interface IRootConditionControl : IComponent, LanbeVo.ILocalizable
    {
        event EventHandler Click;

        event LayoutEventHandler Layout;

        event PaintEventHandler Paint;

        int Height { get; }

        /// <summary>
        /// Occurs, when a conidition control was triggered.
        /// </summary>
        event EventHandler ShowToolboxItem;

        [CanBeNull]
        Condition ToCondition(Boolean showError);

        void SetFocus();
    }
}
