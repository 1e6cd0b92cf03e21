/*
 * Names four plan states: waiting, received, completed or terminated.
 */
using System;

namespace Zenrolor.Action.Compressor.Product.PlanInfo.Entity
{
    public enum PlanState
    {
        Waiting,
        Received,
        Completed,
        Terminated
    }
}
