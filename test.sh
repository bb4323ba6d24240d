set -e
rm -rf bin && mkdir bin && cd bin
mcs -r:System.ServiceModel -out:Program.exe ../src/*.cs
cp ../src/App.config Program.exe.config
mkfifo in
printf 'HTTP/1.1 202 Accepted\r\n\r\n' | timeout 20 nc -l 9000 > sink &
mono Program.exe < in > out &
exec 3> in
post() {
    curl -sf --retry 5 --retry-connrefused -H 'Content-Type: text/xml' -H "SOAPAction: http://tempuri.org/$2/$3" -d "<Envelope xmlns='http://schemas.xmlsoap.org/soap/envelope/'><Body><$3 xmlns='http://tempuri.org/'>$4</$3></Body></Envelope>" http://localhost:8000/$1
}
post SubscriptionManager SubscriptionManagerService Subscribe '<notifyTo>http://localhost:9000/</notifyTo>'
post NotificationManager IEventSink Notify '<message>hello</message>'
mono Program.exe < /dev/null | grep 'Address already in use'
echo >&3
wait
grep 'Press Enter' out
grep hello sink
