using UnityEngine;
using System.Collections.Generic;

namespace Helper
{
    /// <summary>
    /// Collects every Unity log message while enabled and draws them in a draggable window opened
    /// by m_key or the on-screen button. Entries are kept until Clear is pressed.
    /// </summary>
    public class Console : MonoBehaviour
    {
        //Define what key should open the console
        public KeyCode m_key;

        //Gui content for the buttons
        private GUIContent m_clearLabel;
        private GUIContent m_collapseLabel;
        /// <summary>
        /// Its text switches between Open and Close to match whether the window is shown.
        /// </summary>
        private GUIContent m_console;

        //Console entries container
        private List<ConsoleMessage> m_consoleEntries;

        //Number of same entries tracker
        private Dictionary<ConsoleMessage, uint> m_numberOfSameEntries;

        //Display the console or not
        private bool m_displayConsole;

        //Enables or disables the collapse of same messages
        private bool m_collapseSameEntries;

        //Window size for scaling resolutions
        private Rect m_windowSize;

        //Define the margin for the window
        private const uint MARGIN = 20;

        //GUI scroll position
        private Vector2 m_scrollPos;

        //This class holds the message and the stacktrace
        private class ConsoleMessage
        {
            //Constructor
            public ConsoleMessage(string message, string stackTrace, LogType type)
            {
                Message     = message;
                StackTrace  = stackTrace;
                Type        = type;
            }

            //Property for accessing the message
            public string Message 
            {
                get;
                private set;
            }
            
            //Property for accessing the stacktrace
            public string StackTrace
            {
                get;
                private set;
            }
            
            //Property for accessing the type
            public LogType Type
            {
                get;
                private set;
            }
        }

        //Comparer of two console messages
        private class ConsoleMessageComparer : EqualityComparer<ConsoleMessage>
        {
            /// <summary>
            /// Two entries count as the same collapsed row when their type, message text and stack
            /// trace match, the same fields that GetHashCode uses.
            /// </summary>
            public override bool Equals(ConsoleMessage message1, ConsoleMessage message2)
            {
                if(message1.Type != message2.Type)
                {
                    return false;
                }
                
                if(message1.Message == message2.Message && message1.StackTrace == message2.StackTrace)
                {
                    return true;
                }
                
                return false;
            }
            
            /// <summary>
            /// Starts at 13 and multiplies by 7 before adding each field. The sum wraps silently on
            /// overflow because C# arithmetic is unchecked by default.
            /// </summary>
            public override int GetHashCode(ConsoleMessage message)
            {
                int nHash = 13;
                nHash = (nHash * 7) + message.Message.GetHashCode();
                nHash = (nHash * 7) + message.StackTrace.GetHashCode();
                nHash = (nHash * 7) + message.Type.GetHashCode();
                return nHash;
            }
        }

        //Enable the console
        private void OnEnable()
        {
            //Register the debug console
            Application.RegisterLogCallback(handleLog);
        }

        //Disable the console
        private void OnDisable()
        {
            // Passing null removes the handler, so a disabled console stops collecting messages.
            Application.RegisterLogCallback(null);
        }

        //Used for initialization
        private void Awake()
        {
            //Initialize the window size
            m_windowSize = new Rect(MARGIN, MARGIN, 
                        Screen.width - (MARGIN * 2), Screen.height - (MARGIN * 2));

            //Initialize the content for the buttons
            m_console           = new GUIContent("Open", "Open or close the console.");
            m_clearLabel        = new GUIContent("Clear", "Clear the console.");
            m_collapseLabel     = new GUIContent("Collapse", "Hide repeated messages.");

            //Initialize the list of messages
            m_consoleEntries    = new List<ConsoleMessage>();

            //Initalize the dictionary with the appropriate comparer
            m_numberOfSameEntries   = new Dictionary<ConsoleMessage, uint>(new ConsoleMessageComparer());

            //By default I want duplicate entries collapsed
            m_collapseSameEntries   = true;
        }

        //Provide the ability to show/ hide the console via a key
        private void Update()
        {
            //Catch the key press
            if (Input.GetKeyDown(m_key))
            {
                //Change the display state
                m_displayConsole = !m_displayConsole;
                
                //Refresh the console button
                m_console.text = m_displayConsole ? "Close" : "Open";
            }
        }

		//Update the GUI
		private void OnGUI()
		{
            //Add the console button
            if (GUILayout.Button(m_console))
            {
                //Change the display state
                m_displayConsole = !m_displayConsole;

                //Refresh the console button
                m_console.text = m_displayConsole ? "Close" : "Open";
            }
            
            //Do nothing if the window is closed
            if (!m_displayConsole)
            {
                // Returning here means only the toggle button is drawn while the window is closed.
                return;
            }

            //Show the console window
            m_windowSize = GUILayout.Window(0, m_windowSize, consoleWindow, "Console");
        }
        
        //Define the console window style
		private void consoleWindow (int windowID)
		{
			// The result is stored back because OnGUI redraws every frame, and the scroll offset
			// would otherwise reset each time.
			m_scrollPos = GUILayout.BeginScrollView(m_scrollPos);

			if (m_collapseSameEntries)
			{
				// Shows one row per distinct entry with its repeat count. Rows appear in the
				// dictionary's enumeration order.
				foreach (var entry in m_numberOfSameEntries)
				{
					//Get the entry
					ConsoleMessage message = entry.Key;
						
						//Change the color of the content  according to the message type
					switch (message.Type)
					{
						// Errors and exceptions share red. Every type not listed falls back to
						// white.
						case LogType.Error:
						case LogType.Exception:
							GUI.contentColor = Color.red;
							break;
						case LogType.Warning:
							GUI.contentColor = Color.yellow;
							break;
						default:
							GUI.contentColor = Color.white;
							break;
					}
					
					//Create a new horizontal group
					GUILayout.BeginHorizontal();

					//Print the entry
					GUILayout.Label(message.Message + "\n" + message.StackTrace, 
					                GUILayout.MinWidth(m_windowSize.width - 100));
					//Add the number of occurence of the message
					GUILayout.Box(entry.Value.ToString(), GUILayout.MaxWidth(100.0f));
					
					
					//End the horizontal group
					GUILayout.EndHorizontal();
				}
			}
			else
			{
				// The uncollapsed view shows the message text only, without the stack trace.
				foreach (ConsoleMessage message in m_consoleEntries)
				{
					switch (message.Type)
					{
						case LogType.Error:
						case LogType.Exception:
							GUI.contentColor = Color.red;
							break;
						case LogType.Warning:
							GUI.contentColor = Color.yellow;
							break;
						default:
							GUI.contentColor = Color.white;
							break;
					}
					
					//Print the entry
					GUILayout.Label(message.Message);
				}
			}
			
			//Reset the color
			GUI.contentColor = Color.white;
			
			//End the scroll view
			GUILayout.EndScrollView();

			//If the clear button is pressed clear the console
			GUILayout.BeginHorizontal();
			// Both collections are cleared together so the counts stay in step with the list.
			if (GUILayout.Button(m_clearLabel))
			{
				//Empty the collection
				m_consoleEntries.Clear();
				m_numberOfSameEntries.Clear();
			}

			// This only chooses which collection is drawn. handleLog keeps filling both either
			// way.
			m_collapseSameEntries = GUILayout.Toggle(m_collapseSameEntries, m_collapseLabel, 
			                                         GUILayout.ExpandWidth(false));
			GUILayout.EndHorizontal();

			//Make it dragable by the title bar
			GUI.DragWindow(new Rect(0, 0, 10000, 20));
		}

        //Define how should the console handle debug log messages
        private void handleLog(string message, string stackTrace, LogType type)
        {
            //Create a new console entry
            ConsoleMessage consoleMessage = new ConsoleMessage(message, stackTrace, type);
            
            //Add the entry to the collection
            m_consoleEntries.Add(consoleMessage);
            
            //Check if there is already a collapsed entry for this message
            if (!m_numberOfSameEntries.ContainsKey(consoleMessage))
            {
                //Add the message if there is none
                m_numberOfSameEntries.Add(consoleMessage, 1);
            }
            else
            {
                //Increment the value of the same entries
                m_numberOfSameEntries[consoleMessage]++;
            }
        }
    }
}
