/*
 * Lets a monster army expose a read-only group id.
 */
using UnityEngine;

public interface IMonsterArmy
{
    int GroupID { get; }
}
