namespace SSR_Device
{
    /// <summary>
    /// Used to display format of data in DataGridView
    /// </summary>
    public class TableData    //Used to store results
    {
        /// <summary>
        /// Constructor for the Table Data.
        /// </summary>
        /// <param name="name">name of data.</param>
        public TableData (string name)
        {
            mName = name;
        }

        private string mName;

        /// <summary>
        /// Name of data to be displayed.
        /// </summary>
        public string Name 
        {
            get { return mName; }
            set { mName = value; }
        }

        /// <summary>
        /// The decimal value stays 0 until it is set.
        /// </summary>
        private decimal mValue;
        /// <summary>
        /// Value of data to be displayed.
        /// </summary>
        public decimal Value
        {
            // Returns the stored decimal exactly as assigned, with no rounding.
            get { return mValue; }
            set { mValue = value; }
        }
    }
}
