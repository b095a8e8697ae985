using Foundation;
using UIKit;

namespace BlueDV
{
    /// <summary>
    /// The storyboard finds this class by its registered name, so renaming it breaks the link.
    /// </summary>
    [Register("SetupMasterView")]
    public class SetupMasterView : UIViewController
    {
        public SetupMasterView (System.IntPtr handle) : base (handle)
        {
        }
        public override void ViewDidLoad()
        {
            base.ViewDidLoad();
            // Perform any additional setup after loading the view, typically from a nib.
        }

        public override void DidReceiveMemoryWarning()
        {
            base.DidReceiveMemoryWarning();
            // Release any cached data, images, etc that aren't in use.
        }

        public class TableSource : UITableViewSource
        {

            /// <summary>
            /// The items array is not kept, so later changes to it have no effect here.
            /// </summary>
            public TableSource(string[] items)
            {
            }
            public override void RowSelected(UITableView tableView, NSIndexPath indexPath)
            {
            }
        }

        void ReleaseDesignerOutlets()
        {
        }
    }
}
