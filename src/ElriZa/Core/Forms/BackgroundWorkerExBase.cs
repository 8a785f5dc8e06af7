/*
 * A BackgroundWorker subclass that adds only BackgroundWorker's toolbox icon.
 */
using System.ComponentModel;
using System.Drawing;

namespace Norroto.ElriZa.Core.Forms
{
[ToolboxBitmap(typeof(BackgroundWorker))]
public class BackgroundWorkerExBase : BackgroundWorker
{
    public BackgroundWorkerExBase() : base()
    {
    }
}
}
