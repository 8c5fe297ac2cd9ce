/*
 * Contract for comment commands in a host program: select a file by drawing ID, set or read the
 * comment location model, and check whether a comment can be created.
 */
using PluginCore.RPC;
using System;

namespace PluginCore.Interfaces
{
    public interface ICommentsCommand
    {       
        void SelectFile(string drawingId);

        void SelectModel(BoxCommentLocationModel model);

        BoxCommentLocationModel GetModel();

        [Obsolete("This method is replaced by the full implementation of GetModel()")]  
        string GetScreenShot();

        bool CanCreate();
    }
}
