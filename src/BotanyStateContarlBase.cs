/*
 * Four empty virtual hooks, one for each plant state (holding, attack, dragging, merge), for
 * subclasses to override.
 */
using UnityEngine;

public class BotanyStateContarlBase : MonoBehaviour
{
    public virtual void State_Holding()
    {
        
    }
    
    public virtual void State_Attack()
    {
        
    }
    
    public virtual void State_Draging()
    {
        
    }
    
    public virtual void State_Merge()
    {
        
    }
}
