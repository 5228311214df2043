using System;
using Android.Runtime;

namespace Com.Google.Maps.Android.Clustering.View {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.google.maps.android.clustering.view']/interface[@name='ClusterRenderer']"
	// Implemented by DefaultClusterRenderer; no invoker (the binding has none).
	[Register ("com/google/maps/android/clustering/view/ClusterRenderer", "", "")]
	[global::Java.Interop.JavaTypeParameters (new string [] {"T extends com.google.maps.android.clustering.ClusterItem"})]
	public partial interface IClusterRenderer : IJavaObject {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android.clustering.view']/interface[@name='ClusterRenderer']/method[@name='onAdd' and count(parameter)=0]"
		[Register ("onAdd", "()V", "")]
		void OnAdd ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android.clustering.view']/interface[@name='ClusterRenderer']/method[@name='onClustersChanged' and count(parameter)=1 and parameter[1][@type='java.util.Set&lt;? extends com.google.maps.android.clustering.Cluster&lt;T&gt;&gt;']]"
		[Register ("onClustersChanged", "(Ljava/util/Set;)V", "")]
		void OnClustersChanged (global::System.Collections.ICollection p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android.clustering.view']/interface[@name='ClusterRenderer']/method[@name='onRemove' and count(parameter)=0]"
		[Register ("onRemove", "()V", "")]
		void OnRemove ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android.clustering.view']/interface[@name='ClusterRenderer']/method[@name='setAnimation' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setAnimation", "(Z)V", "")]
		void SetAnimation (bool p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android.clustering.view']/interface[@name='ClusterRenderer']/method[@name='setOnClusterClickListener' and count(parameter)=1 and parameter[1][@type='com.google.maps.android.clustering.ClusterManager.OnClusterClickListener&lt;T&gt;']]"
		[Register ("setOnClusterClickListener", "(Lcom/google/maps/android/clustering/ClusterManager$OnClusterClickListener;)V", "")]
		void SetOnClusterClickListener (global::Com.Google.Maps.Android.Clustering.ClusterManager.IOnClusterClickListener p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android.clustering.view']/interface[@name='ClusterRenderer']/method[@name='setOnClusterInfoWindowClickListener' and count(parameter)=1 and parameter[1][@type='com.google.maps.android.clustering.ClusterManager.OnClusterInfoWindowClickListener&lt;T&gt;']]"
		[Register ("setOnClusterInfoWindowClickListener", "(Lcom/google/maps/android/clustering/ClusterManager$OnClusterInfoWindowClickListener;)V", "")]
		void SetOnClusterInfoWindowClickListener (global::Com.Google.Maps.Android.Clustering.ClusterManager.IOnClusterInfoWindowClickListener p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android.clustering.view']/interface[@name='ClusterRenderer']/method[@name='setOnClusterItemClickListener' and count(parameter)=1 and parameter[1][@type='com.google.maps.android.clustering.ClusterManager.OnClusterItemClickListener&lt;T&gt;']]"
		[Register ("setOnClusterItemClickListener", "(Lcom/google/maps/android/clustering/ClusterManager$OnClusterItemClickListener;)V", "")]
		void SetOnClusterItemClickListener (global::Com.Google.Maps.Android.Clustering.ClusterManager.IOnClusterItemClickListener p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android.clustering.view']/interface[@name='ClusterRenderer']/method[@name='setOnClusterItemInfoWindowClickListener' and count(parameter)=1 and parameter[1][@type='com.google.maps.android.clustering.ClusterManager.OnClusterItemInfoWindowClickListener&lt;T&gt;']]"
		[Register ("setOnClusterItemInfoWindowClickListener", "(Lcom/google/maps/android/clustering/ClusterManager$OnClusterItemInfoWindowClickListener;)V", "")]
		void SetOnClusterItemInfoWindowClickListener (global::Com.Google.Maps.Android.Clustering.ClusterManager.IOnClusterItemInfoWindowClickListener p0);

	}
}
