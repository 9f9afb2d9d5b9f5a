namespace BeldeNia
{
    public partial class ncMachine
    {
        #region Public Properties

        /// <summary>
        /// The machine name
        /// </summary>
        public string Name;

        /// <summary>
        /// The kinematics definition (configuration)
        /// </summary>
        public ncMachineDef Definition;

        /// <summary>
        /// The CNC lexer (parser)
        /// </summary>
        public ncLexer Lexer;

        /// <summary>
        /// The kinematics model
        /// </summary>
        public Kinematics Kin;

        #endregion

        #region Constructors

        /// <summary>
        /// Create a generic machine 
        /// </summary>
        public ncMachine()
        {
            // default name
            Name = App.Resources.StringTable.GetString11();

            // create default components
            Definition = new ncMachineDef();
            Lexer = new ncLexer();
            Kin = new Kinematics();
        }

        /// <summary>
        /// Create a machine from wizard parameters
        /// </summary>
        public ncMachine(WizardParams wparams)
        {
            // name
            Name = wparams.Name;

            // create default components
            Definition = new ncMachineDef();
            Lexer = new ncLexer();
            Kin = new Kinematics();

            // set up the lexer from the wizard settings
            BuildLexerEntries(wparams);

            // configure the machine to the wizard settings
            ConfigureMachine(wparams);
        }


        #endregion
    }
} //end namespace
