/*
 * Keeps separate undo and redo histories for each owner object, such as a skin, a skin element or
 * a SkinItem, plus a count snapshot taken at save time. Edits enter through AddToUndoStack. Undo
 * and Redo move one UnitAction between the two stacks, run its delegate, and store what it returns
 * as the value for the opposite direction. Save records the stack sizes of every skin and element
 * in a SkinItem's container, and HasChanged compares the current sizes with those snapshots.
 */
using SkinEditor.Localization;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SkinEditor.Services {
    public class UndoManagerService : IUndoManager {
        /// <summary>
        /// Creates the owner's stack on first use, so an owner with no history has no key at all.
        /// The Can and Get methods rely on that absence.
        /// </summary>
        static void AddActionToStack(object ownerAsKey, string description, UndoRedoAction action, object value, 
            object[] parameters, Dictionary<object, Stack<UnitAction>> actionApplicationStack) {
            Stack<UnitAction> stack;
            if (!actionApplicationStack.TryGetValue(ownerAsKey, out stack)) {
                stack = new Stack<UnitAction>();
                actionApplicationStack.Add(ownerAsKey, stack);
            }
            stack.Push(new UnitAction(description, action, value, parameters));
        }
        /// <summary>
        /// A new edit empties the owner's redo stack, because those redo values were captured from
        /// states this edit replaces. The stack is cleared, not removed, so the key stays.
        /// </summary>
        public void AddToUndoStack(object ownerAsKey, string description, UndoRedoAction undoAction = null, object undoValue = null, params object[] parameters) {
            AddActionToStack(ownerAsKey, description, undoAction, undoValue, parameters, ApplicationUndoStack);
            Stack<UnitAction> stack;
            if (ApplicationRedoStack.TryGetValue(ownerAsKey, out stack)) {
                stack.Clear();
            }
        }
        /// <summary>
        /// A null owner returns false here, whereas Undo, Redo and the Get methods pass the key
        /// straight to TryGetValue, which throws ArgumentNullException for null.
        /// </summary>
        public bool CanRedo(object ownerAsKey) {
            if (ownerAsKey == null) return false;
            Stack<UnitAction> stack;
            ApplicationRedoStack.TryGetValue(ownerAsKey, out stack);
            return stack != null && stack.Count != 0;
        }
        public bool CanUndo(object ownerAsKey) {
            if (ownerAsKey == null) return false;
            Stack<UnitAction> stack;
            ApplicationUndoStack.TryGetValue(ownerAsKey, out stack);
            return stack != null && stack.Count != 0;
        }
        public Stack<UnitAction> GetRedoStack(object ownerKey) {
            Stack<UnitAction> stack;
            ApplicationRedoStack.TryGetValue(ownerKey, out stack);
            return stack;
        }
        public Stack<UnitAction> GetUndoStack(object ownerKey) {
            Stack<UnitAction> stack;
            ApplicationUndoStack.TryGetValue(ownerKey, out stack);
            return stack;
        }
        /// <summary>
        /// Decides by stack counts alone. Any history on the SkinItem itself counts as a change. A
        /// skin or element with no snapshot counts as changed if its undo stack is non-empty; with
        /// a snapshot, both stack sizes must match it. Example: saved at undo 3, redo 0; one Undo
        /// gives 2 and 1, so changed; Redo restores 3 and 0, so unchanged.
        /// </summary>
        public bool HasChanged(SkinItem skinItem) {
            if (skinItem == null) return false;
            if (ApplicationUndoStack.ContainsKey(skinItem)) return true;
            foreach (DevExpress.Skins.Skin skin in skinItem.Container.GetSkins()) {
                foreach (object element in skin.GetElements()) {
                    if (ApplicationUndoStack.ContainsKey(element)) {
                        if (!ApplicationSavedStackInspector.ContainsKey(element)) {
                            if (ApplicationUndoStack[element].Count > 0) return true;
                        } else {
                            if (ApplicationUndoStack[element].Count != ApplicationSavedStackInspector[element].UndoStackCount) return true;
                            if (ApplicationSavedStackInspector[element].RedoStackCount != (ApplicationRedoStack.ContainsKey(element) ? ApplicationRedoStack[element].Count : 0)) return true;
                        }
                    }
                }
                if (ApplicationUndoStack.ContainsKey(skin)) {
                    if (!ApplicationSavedStackInspector.ContainsKey(skin)) {
                        if (ApplicationUndoStack[skin].Count > 0) return true;
                    } else {
                        if (ApplicationUndoStack[skin].Count != ApplicationSavedStackInspector[skin].UndoStackCount) return true;
                        if (ApplicationSavedStackInspector[skin].RedoStackCount != (ApplicationRedoStack.ContainsKey(skin) ? ApplicationRedoStack[skin].Count : 0)) return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Pops without checking the size, so if the owner's redo stack exists but is empty, Pop
        /// throws InvalidOperationException. Call CanRedo first.
        /// </summary>
        public void Redo(object ownerAsKey) {
            Stack<UnitAction> redoStack;
            if (ApplicationRedoStack.TryGetValue(ownerAsKey, out redoStack)) {
                UnitAction action = redoStack.Pop();
                object undoValue = action.Action(ownerAsKey, action.Value, action.Parameters);
                AddActionToStack(ownerAsKey, action.Description, action.Action, undoValue, action.Parameters, ApplicationUndoStack);
            }
        }
        Dictionary<object, Stack<UnitAction>> ApplicationRedoStack = new Dictionary<object, Stack<UnitAction>>();
        Dictionary<object, Stack<UnitAction>> ApplicationUndoStack = new Dictionary<object, Stack<UnitAction>>();
        /// <summary>
        /// Stack sizes that Save recorded for each skin and element, used by HasChanged.
        /// </summary>
        Dictionary<object, SavedStateInspector> ApplicationSavedStackInspector = new Dictionary<object, SavedStateInspector>();
        /// <summary>
        /// Removes only the SkinItem's own history. == on object compares references, so only that
        /// exact instance matches.
        /// </summary>
        private void ClearStackSkinItems(Dictionary<object, Stack<UnitAction>> stack, SkinItem skinItem) {
            var keys = stack.Keys.Where(x => x == skinItem).ToArray();
            foreach (var key in keys) {
                stack.Remove(key);
            }
        }
        /// <summary>
        /// Takes a snapshot of every element and skin, then deletes the SkinItem's own undo and
        /// redo stacks. After a save, that history can no longer be undone and no longer marks the
        /// item as changed.
        /// </summary>
        public void Save(SkinItem skinItem) {
            foreach (var skin in skinItem.Container.GetSkins()) {
                foreach (var item in skin.GetElements()) {
                    Save(item);
                }
                Save(skin);
            }
            ClearStackSkinItems(ApplicationUndoStack, skinItem);
            ClearStackSkinItems(ApplicationRedoStack, skinItem);
        }
        /// <summary>
        /// Creates or overwrites the snapshot. A missing stack is recorded as 0, which matches how
        /// HasChanged treats a missing redo stack.
        /// </summary>
        void Save(object element) {
            SavedStateInspector value;
            if (!ApplicationSavedStackInspector.TryGetValue(element, out value)) {
                value = new SavedStateInspector();
                ApplicationSavedStackInspector.Add(element, value);
            }
            value.UndoStackCount = ApplicationUndoStack.ContainsKey(element) ? ApplicationUndoStack[element].Count : 0;
            value.RedoStackCount = ApplicationRedoStack.ContainsKey(element) ? ApplicationRedoStack[element].Count : 0;
        }
        /// <summary>
        /// One delegate both applies and reverses a change, returning the value needed to go back.
        /// Example, for an action that sets a color and returns the previous one: the color is Blue
        /// and the entry holds Red. Undo passes Red, the action returns Blue, and Blue goes onto
        /// the redo stack. Redo later passes Blue and moves Red back to the undo stack.
        /// </summary>
        public void Undo(object ownerAsKey) {
            Stack<UnitAction> undoStack;
            if (ApplicationUndoStack.TryGetValue(ownerAsKey, out undoStack)) {
                UnitAction action = undoStack.Pop();
                object redoValue = action.Action(ownerAsKey, action.Value, action.Parameters);
                AddActionToStack(ownerAsKey, action.Description, action.Action, redoValue, action.Parameters, ApplicationRedoStack);
            }
        }
        /// <summary>
        /// Deletes the snapshots, after which HasChanged treats any non-empty undo stack on those
        /// skins and elements as a change.
        /// </summary>
        public void RemoveSavedStates(SkinItem skinItem) {
            foreach (var skin in skinItem.Container.GetSkins()) {
                foreach (var item in skin.GetElements()) {
                    if (ApplicationSavedStackInspector.ContainsKey(item)) {
                        ApplicationSavedStackInspector.Remove(item);
                    }
                }
                if (ApplicationSavedStackInspector.ContainsKey(skin)) {
                    ApplicationSavedStackInspector.Remove(skin);
                }
            }
        }
    }
    /// <summary>
    /// One history entry. Each move between stacks builds a new UnitAction that reuses Action,
    /// Description and Parameters and takes as its Value whatever Action returned.
    /// </summary>
    public class UnitAction {
        public UnitAction(string description, UndoRedoAction action, object value, object[] parameters) {
            Description = description;
            Action = action;
            Value = value;
            Parameters = parameters;
        }
        public UndoRedoAction Action { get; set; }
        public string Description { get; set; }
        public object[] Parameters { get; set; }
        public object Value { get; set; }
    }
    /// <summary>
    /// Undo and redo stack sizes recorded at the last Save for one owner.
    /// </summary>
    public class SavedStateInspector {
        public int UndoStackCount { get; set; }
        public int RedoStackCount { get; set; }
    }
}
