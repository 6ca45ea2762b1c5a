using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior( DisableTestParallelization = true )]

namespace DidjEdit.Tests
{
	/// <summary>
	/// DidjEdit's data as its start command sets it up, on a copy of the shipped data folder made
	/// for the test: the registry value SOFTWARE\DidjEdit "chemin" (Mono keeps its registry in
	/// files, here in a folder of the test run) points at the copy, which is also the current
	/// folder. Its dialogs are answered by the steps given to Dialogs.
	/// </summary>
	sealed class Session : IDisposable
	{
		static readonly string Root = Path.Combine( Path.GetTempPath(), "didjedit-tests-" + Guid.NewGuid().ToString( "N" ) );

		public readonly string Data = Path.Combine( Root, Guid.NewGuid().ToString( "N" ) ) + "/";
		public readonly Dialogs Dialogs = new Dialogs();
		readonly string previousFolder = Environment.CurrentDirectory;

		static Session()
		{
			Environment.SetEnvironmentVariable( "MONO_REGISTRY_PATH", Path.Combine( Root, "registry" ) );
			AppDomain.CurrentDomain.DomainUnload += delegate { Directory.Delete( Root, true ); };
		}

		public Session()
		{
			string shipped = Path.Combine( AppDomain.CurrentDomain.BaseDirectory, "data" );
			foreach ( string file in Directory.GetFiles( shipped, "*", SearchOption.AllDirectories ) )
			{
				string copy = this.Data + file.Substring( shipped.Length + 1 );
				Directory.CreateDirectory( Path.GetDirectoryName( copy ) );
				File.Copy( file, copy );
			}
			using ( RegistryKey key = Registry.LocalMachine.CreateSubKey( @"SOFTWARE\DidjEdit" ) )
			{
				key.SetValue( "chemin", this.Data );
				key.Flush();
			}
			Environment.CurrentDirectory = this.Data;
		}

		/// <summary>
		/// What the window's constructor reads before it builds the window (Configuration: the
		/// folders and the button images), on a DEForm whose constructor does not run. The window
		/// itself is refused by the licence check of its toolbars manager, which this one never
		/// creates.
		/// </summary>
		public DEForm Settings()
		{
			DEForm window = (DEForm)FormatterServices.GetUninitializedObject( typeof( DEForm ) );
			GC.SuppressFinalize( window );
			window.Configuration();
			return window;
		}

		public void Dispose()
		{
			this.Dialogs.Dispose();
			Environment.CurrentDirectory = this.previousFolder;
			Directory.Delete( this.Data, true );
		}
	}

	/// <summary>
	/// Answers the modal dialogs that the code under test opens, in the order given: each step waits
	/// for the open modal form of its type (Mono shows a message box as MessageBoxForm and a file
	/// dialog as DialogForm) and acts on it. A modal form that no step waits for, or whose step
	/// fails, is closed and noted, so that a broken job fails instead of hanging.
	/// </summary>
	sealed class Dialogs : IDisposable
	{
		readonly Queue<Step> steps = new Queue<Step>();
		readonly Timer timer = new Timer();
		readonly List<string> unexpected = new List<string>();
		Form waited;
		int waitedTicks;
		bool posted;

		public sealed class Step
		{
			public string FormType;
			public Action<Form> Answer;
		}

		public Dialogs()
		{
			this.timer.Interval = 150;
			this.timer.Tick += this.Tick;
			this.timer.Start();
		}

		public static Step On( string formType, Action<Form> answer ) { return new Step { FormType = formType, Answer = answer }; }

		public static Step Press( string button ) { return On( "MessageBoxForm", f => Press( f, button ) ); }

		/// <summary>Types the path into the file name box of the file dialog and presses Open (or Save).</summary>
		public static Step File( string path )
		{
			return On( "DialogForm", f =>
			{
				Find<ComboBox>( f, c => c.DropDownStyle == ComboBoxStyle.DropDown ).Text = path;
				( (Button)f.AcceptButton ).PerformClick();
			} );
		}

		public static Step Close( string formType ) { return On( formType, f => f.Close() ); }

		/// <summary>Runs the action with these answers; checks that each was given and that no other dialog showed.</summary>
		public void Answer( Action action, Step[] answers )
		{
			foreach ( Step step in answers )
				this.steps.Enqueue( step );
			action();
			Assert.Empty( this.steps );
			this.Check();
		}

		public void Check() { Assert.Empty( this.unexpected ); }

		void Tick( object sender, EventArgs e )
		{
			if ( this.posted )
				return;
			Form dialog = null;
			foreach ( Form open in Application.OpenForms )
				if ( open.Modal && open.Visible )
					dialog = open;
			if ( dialog == null )
				return;
			if ( this.steps.Count > 0 && dialog.GetType().Name == this.steps.Peek().FormType )
			{
				Action<Form> answer = this.steps.Dequeue().Answer;
				this.posted = true;
				dialog.BeginInvoke( (MethodInvoker)delegate
				{
					this.posted = false;
					try { answer( dialog ); }
					catch ( Exception ex ) { this.unexpected.Add( ex.ToString() ); dialog.Close(); }
				} );
			}
			else if ( dialog != this.waited )
			{
				this.waited = dialog;
				this.waitedTicks = 0;
			}
			else if ( ++this.waitedTicks > 20 )
			{
				FieldInfo message = dialog.GetType().GetField( "msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic );
				this.unexpected.Add( dialog.GetType().Name + " " + dialog.Text + " " + ( message == null ? "" : message.GetValue( dialog ) ) );
				dialog.Close();
			}
		}

		public void Dispose() { this.timer.Dispose(); }

		public static void Press( Form form, string button )
		{
			Find<Button>( form, b => b.Text.Replace( "&", "" ) == button ).PerformClick();
		}

		/// <summary>Raises Click of a control of the form found by its name (the dialogs' picture buttons).</summary>
		public static void Click( Form form, string name )
		{
			typeof( Control ).GetMethod( "OnClick", BindingFlags.Instance | BindingFlags.NonPublic ).Invoke( form.Controls.Find( name, true )[ 0 ], new object[] { EventArgs.Empty } );
		}

		public static T Find<T>( Control parent, Predicate<T> match ) where T : Control
		{
			foreach ( Control child in parent.Controls )
			{
				T found = child as T;
				if ( found != null && match( found ) )
					return found;
				found = Find( child, match );
				if ( found != null )
					return found;
			}
			return null;
		}
	}
}
