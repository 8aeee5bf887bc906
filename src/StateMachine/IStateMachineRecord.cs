/*
 * Serializable snapshot of a state machine, identified by a GUID. It holds the current state's
 * unique hash and an array of parameter records. SetState stores a state, and
 * SynchronizeParameters lines the records up with a controller's parameters. GetController hands
 * back a controller. Typed getters and setters mirror the controller's but address records by name
 * or int hash.
 */
using System;
using elbeRo.Graphs;
using elbeRo.Serialization;
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine
{
	public interface IStateMachineRecord : ISerializedUnique
	{
		/// <summary>
		/// Holds an int rather than an IState; IStateMachine.FindState takes an int hash to look a
		/// state up again.
		/// </summary>
		int CurrentStateUniqueHash { get; }
		ParameterRecord[] Parameters { get; }

		void SetState( IState state );
		void SynchronizeParameters( IStateMachineController statemachineController );
		ParameterRecord GetParameterAt( int index );
		IStateMachineController GetController();
		ParameterRecord FindParameter( string name );
		/// <summary>
		/// The int overloads here name their argument hash, matching IStateMachineParameter.Hash,
		/// where the controller names the same kind of argument id.
		/// </summary>
		ParameterRecord FindParameter( int hash );
		void Reset();

		/// <summary>
		/// Unlike the controller, the record declares no trigger setter; only the value-holding
		/// types appear here.
		/// </summary>
		void SetInt( string name, int value );
		void SetInt( int hash, int value );
		int GetInt( string name );
		int GetInt( int hash );
		void SetBool( string name, bool value );
		void SetBool( int hash, bool value );
		bool GetBool( string name );
		bool GetBool( int hash );
		void SetFloat( string name, float value );
		void SetFloat( int hash, float value );
		float GetFloat( string name );
		float GetFloat( int hash );
		void SetString( string name, string value );
		void SetString( int hash, string value );
		string GetString( string name );
		string GetString( int hash );
		void SetColor( string name, Color value );
		void SetColor( int hash, Color value );
		Color GetColor( string name );
		Color GetColor( int hash );
		void SetVector2( string name, Vector2 value );
		void SetVector2( int hash, Vector2 value );
		Vector2 GetVector2( string name );
		Vector2 GetVector2( int hash );
		void SetVector3( string name, Vector3 value );
		void SetVector3( int hash, Vector3 value );
		Vector3 GetVector3( string name );
		Vector3 GetVector3( int hash );
		void SetQuaternion( string name, Quaternion value );
		void SetQuaternion( int hash, Quaternion value );
		Quaternion GetQuaternion( string name );
		Quaternion GetQuaternion( int hash );
		void SetObject( string name, UnityEngine.Object value );
		void SetObject( int hash, UnityEngine.Object value );
		UnityEngine.Object GetObject( string name );
		UnityEngine.Object GetObject( int hash );
		void SetInstance( string name, object value );
		void SetInstance( int hash, object value );
		object GetInstance( string name );
		object GetInstance( int hash );
	}
}
