/*
 * Names four kinds of action: add, modify, query and save-as.
 */
using System;

namespace Zenrolor.Action.Compressor.entity
{
    public enum ActionType
    {
        Add,
        Modify,
        Query,
        SaveAs
    }
}
