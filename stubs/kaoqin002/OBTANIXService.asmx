<%@ WebService Language="C#" Class="SafeBodyguard.com.briviren.kaoqin002.OBTANIXService" %>
