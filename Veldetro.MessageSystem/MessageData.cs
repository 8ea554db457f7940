using System.Drawing;

namespace Veldetro.MessageSystem
{
    /// <summary>
    /// One entry of the message table. A struct, so GetMessageData fills the placeholders of a
    /// copy and the table entry keeps its "{0}".
    /// </summary>
    struct MessageData
    {
        public MessageLevel Level;
        public string Title;
        public string Detail;
        public string Button1Text;
        public string Button2Text;
        public string Button3Text;
        public Image FlowImage;
        public bool ShowRepeatOption;
        public bool ShowMoreOption;
        public string MoreDetail;
        public bool ShowServiceRequest;
    }
}
