#!/usr/bin/env bash
# Builds the driver, the example host and the tests, starts a mosquitto on 127.0.0.1:$MQTT_TEST_PORT, runs the tests.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build example/Example.csproj
dotnet build tests/Tests.csproj
export MQTT_TEST_PORT=${MQTT_TEST_PORT:-61883}
conf=$(mktemp)
printf 'listener %s 127.0.0.1\nallow_anonymous true\n' "$MQTT_TEST_PORT" > "$conf"
mosquitto -c "$conf" >/dev/null 2>&1 &
broker=$!
trap 'kill $broker; rm -f "$conf"' EXIT
for i in $(seq 50); do mosquitto_pub -p "$MQTT_TEST_PORT" -t ready -n 2>/dev/null && break; sleep 0.2; done
runner=$(dotnet nuget locals global-packages --list | sed 's/^global-packages: //')xunit.runner.console/2.9.3/tools/net48/xunit.console.exe
xvfb-run -a mono "$runner" tests/bin/Debug/net48/Tests.dll -parallel none
