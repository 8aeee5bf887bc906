/*
 * Extends a graph controller with a state machine, a settable runtime and a typed parameter table.
 * Parameters are seeded from ParameterRecord values. They can then be listed, filtered by type or
 * predicate, or located by name or by int id. Every value type has a Set and Get pair in both name
 * and id form.
 */
using System;
using System.Collections.Generic;
using elbeRo.Database;
using elbeRo.Graphs;
using elbeRo.Serialization;
using elbeRo.StateMachine.Parameters;
using elbeRo.Utilities;
using UnityEngine;

namespace elbeRo.StateMachine
{
	public interface IStateMachineController : IGraphController
	{
		IStateMachine StateMachine
		{
			get;
		}

		IStateMachineRuntime Runtime
		{
			get;
			// Settable, so one controller can be given a different runtime, while
			// IStateMachineRuntime.Controller points back from runtime to controller.
			set;
		}


		int ParameterCount
		{
			get;
		}


		IStateMachineParameter GetParameter( string name );
		IStateMachineParameter GetParameterAt( int index );
		bool ValidateParameterIndex( int index );
		/// <summary>
		/// Takes the same ParameterRecord type that IStateMachineRecord.Parameters exposes, so a
		/// record's array can seed the controller's values.
		/// </summary>
		void InitializeParameters( ParameterRecord[] parameters );
		List<IStateMachineParameter> GetParameters( ParameterType type );
		List<IStateMachineParameter> GetParameters();
		List<IStateMachineParameter> FindParameters( Predicate<IStateMachineParameter> predicate );

		IStateMachineParameter GetSerializedParameter( int index );

		bool HasParameter( string parameterName );
		bool HasParameter( int id );
		int FindParameter( string parameterName );
		int FindParameter( int id );

		/// <summary>
		/// The int overloads take an id in place of the name; a caller can keep that id and avoid
		/// passing the name string on every call.
		/// </summary>
		void SetBool( string name, bool value );
		void SetBool( int id, bool value );
		bool GetBool( string name );
		bool GetBool( int id );

		void SetFloat( string name, float value );
		void SetFloat( int id, float value );
		float GetFloat( string name );
		float GetFloat( int id );

		void SetInt( string name, int value );
		void SetInt( int id, int value );
		int GetInt( string name );
		int GetInt( int id );

		/// <summary>
		/// Trigger has only setters, unlike every other type here; ParameterType.Trigger is 3,
		/// between Bool and String.
		/// </summary>
		void SetTrigger( string name );
		void SetTrigger( int id );

		void SetString( string name, string value );
		void SetString( int id, string value );
		string GetString( string name );
		string GetString( int id );

		void SetVector2( string name, Vector2 value );
		void SetVector2( int id, Vector2 value );
		Vector2 GetVector2( string name );
		Vector2 GetVector2( int id );

		void SetVector3( string name, Vector3 value );
		void SetVector3( int id, Vector3 value );
		Vector3 GetVector3( string name );
		Vector3 GetVector3( int id );

		void SetQuaternion( string name, Quaternion value );
		void SetQuaternion( int id, Quaternion value );
		Quaternion GetQuaternion( string name );
		Quaternion GetQuaternion( int id );

		void SetColor( string name, Color value );
		void SetColor( int id, Color value );
		Color GetColor( string name );
		Color GetColor( int id );

		/// <summary>
		/// Object overloads take a UnityEngine.Object, while the Instance overloads below take any
		/// CLR object, including types that are not Unity types.
		/// </summary>
		void SetObject( string name, UnityEngine.Object value );
		void SetObject( int id, UnityEngine.Object value );
		UnityEngine.Object GetObject( string name );
		UnityEngine.Object GetObject( int id );

		void SetInstance( string name, object value );
		void SetInstance( int id, object value );
		object GetInstance( string name );
		object GetInstance( int id );
	}
}
