using System.Collections.Generic;

namespace Gardalor.Config
{
    public static class SecObjectExtension
    {
        /// <summary>
        /// The folder and every folder under it on a stack: popping gives the folders under a folder
        /// before the folder itself.
        /// </summary>
        public static Stack<SecObject> FillStackWithChildsSecObjects(SecObject secObject)
        {
            var stack = new Stack<SecObject>();
            var folders = new Queue<SecObject>();
            folders.Enqueue(secObject);
            while (folders.Count > 0)
            {
                SecObject folder = folders.Dequeue();
                stack.Push(folder);
                foreach (SecObject child in folder.childObjects)
                {
                    folders.Enqueue(child);
                }
            }

            return stack;
        }
    }
}
