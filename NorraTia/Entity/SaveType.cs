namespace NorraTia.Entity
{
    /// <summary>
    /// Each property only wraps a private field, so whatever is set is returned unchanged. The bool
    /// flags are independent: IsDefaultSave and IsChooseSave can both be true, and nothing here
    /// chooses between them.
    /// </summary>
    public class SaveType
    {

        /// <summary>
        /// 默认文件名
        /// </summary>
        private string defaultFileName;
        /// <summary>
        /// 默认文件名
        /// </summary>
        public string DefaultFileName
        {
            get { return defaultFileName; }
            set { defaultFileName = value; }
        }

        /// <summary>
        /// 默认文件夹名
        /// </summary>
        private string foldName;
        /// <summary>
        /// 默认文件夹名
        /// </summary>
        public string FoldName
        {
            get { return foldName; }
            set { foldName = value; }
        }

        /// <summary>
        /// 选择保存文件名字
        /// </summary>
        private string fileName;
        /// <summary>
        /// 选择保存文件名字
        /// </summary>
        public string FileName
        {
            get { return fileName; }
            set { fileName = value; }
        }

        /// <summary>
        /// 测试后文件默认保存 
        /// </summary>
        private bool isDefaultSave;
        /// <summary>
        /// 测试后文件默认保存 
        /// </summary>
        public bool IsDefaultSave
        {
            // Defaults to false, like the other three flags, until a caller sets it.
            get { return isDefaultSave; }
            set { isDefaultSave = value; }
        }

        /// <summary>
        /// 测试后文件弹出窗口选择保存 
        /// </summary>
        private bool isChooseSave;
        /// <summary>
        /// 测试后文件弹出窗口选择保存 
        /// </summary>
        public bool IsChooseSave
        {
            get { return isChooseSave; }
            set { isChooseSave = value; }
        }
        /// <summary>
        /// 模板名字
        /// </summary>
        private string templateName;
        /// <summary>
        /// 模板名字
        /// </summary>
        public string TemplateName
        {
            // TemplateName stays null until set; none of the string fields default to empty.
            get { return templateName; }
            set { templateName = value; }
        }

        /// <summary>
        /// 使用默认文件名
        /// </summary>
        private bool isDefaultTest;
        /// <summary>
        /// 使用默认文件名
        /// </summary>
        public bool IsDefaultTest
        {
            get { return isDefaultTest; }
            set { isDefaultTest = value; }
        }

        /// <summary>
        /// 单次测试不需要弹出窗口使用模板名
        /// </summary>
        private bool isSelectTest;
        /// <summary>
        /// 单次测试不需要弹出窗口使用模板名
        /// </summary>
        public bool IsSelectTest
        {
            get { return isSelectTest; }
            set { isSelectTest = value; }
        }
    }
}
