using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Resources;
using StatusInterfaces;

namespace SecurityCenterControls
{
    /// <summary>One named element of the screens: its text and whether it is enabled.</summary>
    public class StandardGraphicalElement
    {
        public string Text;
        public bool Enabled = true;

        /// <summary>The text of the element named key, through the container's element callback.</summary>
        public static string GetText(DelegateContainer container, eUIScreens screen, string key)
        {
            StandardGraphicalElement element = container.DelegateGetGraphicsElement(key);
            return element == null ? null : element.Text;
        }
    }

    /// <summary>The graphical elements by name; their texts come from the GraphicalElements resource.</summary>
    public class StandardGraphicalFormatEngine
    {
        public readonly Dictionary<string, StandardGraphicalElement> TableofGraphicalComponents = new Dictionary<string, StandardGraphicalElement>();

        public StandardGraphicalFormatEngine()
        {
            ResourceManager texts = new ResourceManager("SecurityCenterControls.GraphicalElements", typeof(StandardGraphicalFormatEngine).Assembly);
            foreach (DictionaryEntry entry in texts.GetResourceSet(CultureInfo.CurrentUICulture, true, true))
            {
                TableofGraphicalComponents[(string)entry.Key] = new StandardGraphicalElement { Text = (string)entry.Value };
            }
        }

        /// <summary>
        /// A task's element is enabled when the registry task list has a program for that task.
        /// </summary>
        public static void UpdateTaskButtonsEnabledStatus(DelegateContainer container, StandardGraphicalFormatEngine engine, AppRunTaskByTaskID tasks)
        {
            foreach (KeyValuePair<string, StandardGraphicalElement> element in engine.TableofGraphicalComponents)
            {
                string[] parts = element.Key.Split('.');
                eTASK_ID taskID;
                if (parts.Length == 2 && System.Enum.TryParse(parts[1], out taskID))
                {
                    element.Value.Enabled = tasks != null && tasks.CanRunTask(taskID);
                }
            }
        }
    }
}
