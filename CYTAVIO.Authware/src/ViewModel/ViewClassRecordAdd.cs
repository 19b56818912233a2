/*
 * Holds one lesson's name, save folder, student messages and recorded file, shared by the set-up
 * dialog and the recording controller, and tells bound controls of each change. Every setter
 * stores its value and calls OnPropertyChanged. Setters do not compare with the old value, so
 * assigning an equal value still notifies.
 */
using System;
using System.ComponentModel;
using CYTAVIO.Authware.Model.Recorder;

namespace CYTAVIO.Authware.ViewModel
{
    /// <summary>
    /// 录播课视图模型：属性变化时通知绑定的控件
    /// </summary>
    public class ViewClassRecordAdd : INotifyPropertyChanged
    {
        private string _className;
        private string _savePath;
        private TextMessage _textMessage;
        private string _recordVideoFilePath;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Change events of the bound properties, named the way Mono's Binding looks for them (it
        /// does not listen to PropertyChanged).
        /// </summary>
        public event EventHandler ClassNameChanged;
        public event EventHandler SavePathChanged;

        /// <summary>
        /// 课程名称
        /// </summary>
        public string ClassName
        {
            get { return _className; }
            set { _className = value; OnPropertyChanged("ClassName", ClassNameChanged); }
        }

        /// <summary>
        /// 视频保存位置
        /// </summary>
        public string SavePath
        {
            get { return _savePath; }
            set { _savePath = value; OnPropertyChanged("SavePath", SavePathChanged); }
        }

        /// <summary>
        /// 互动素材(学生留言)
        /// </summary>
        public TextMessage TextMessage
        {
            get { return _textMessage; }
            // This property has no change event of its own, so only PropertyChanged reports it;
            // the same holds for RecordVideoFilePath.
            set { _textMessage = value; OnPropertyChanged("TextMessage", null); }
        }

        /// <summary>
        /// 录制完成的视频文件
        /// </summary>
        public string RecordVideoFilePath
        {
            get { return _recordVideoFilePath; }
            set { _recordVideoFilePath = value; OnPropertyChanged("RecordVideoFilePath", null); }
        }

        /// <summary>
        /// Raises the property's own event first, then PropertyChanged, and skips either one that
        /// has no subscriber; e.g. SavePath = "x" gives SavePathChanged, then PropertyChanged with
        /// "SavePath".
        /// </summary>
        private void OnPropertyChanged(string propertyName, EventHandler changed)
        {
            if (changed != null)
            {
                changed(this, EventArgs.Empty);
            }
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
