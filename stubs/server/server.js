// Replacement for the two web services the game calls, which can't be reached here: the reverse
// geocoder (maps.googleapis.com/maps/api/geocode/xml) and the score server's subscribe.php.
// The game reaches it through the http_proxy setting, so no address in the game changes.
// Settings: PORT (default 8087; 0 picks a free one), SUBSCRIBERS_FILE (default subscribers.txt).
const http = require('http');
const fs = require('fs');
const countryCoder = require('@rapideditor/country-coder');

const subscribersFile = process.env.SUBSCRIBERS_FILE || 'subscribers.txt';

function escapeXml(text) {
  return text.replace(/&/g, '&amp;').replace(/</g, '&lt;').replace(/>/g, '&gt;');
}

// The country at LAT,LNG, found by country-coder, in the geocoder's XML answer.
function geocode(params) {
  const [lat, lng] = (params.get('latlng') || '').split(',').map(Number);
  const country = countryCoder.feature([lng, lat], { level: 'country' });
  if (!country || !country.properties.iso1A2) {
    return '<GeocodeResponse><status>ZERO_RESULTS</status></GeocodeResponse>';
  }
  const name = escapeXml(country.properties.nameEn);
  return '<GeocodeResponse><status>OK</status><result><type>country</type>' +
    '<type>political</type><formatted_address>' + name + '</formatted_address>' +
    '<address_component><long_name>' + name + '</long_name><short_name>' +
    country.properties.iso1A2 + '</short_name><type>country</type><type>political</type>' +
    '</address_component></result></GeocodeResponse>';
}

const server = http.createServer((req, res) => {
  const url = new URL(req.url, 'http://' + req.headers.host);
  if (url.pathname === '/maps/api/geocode/xml') {
    res.writeHead(200, { 'Content-Type': 'application/xml' });
    res.end(geocode(url.searchParams));
  } else if (url.pathname === '/xee/subscribe.php') {
    const email = url.searchParams.get('email');
    if (!email) {
      res.writeHead(400);
      res.end('email missing');
      return;
    }
    const fields = ['name', 'email', 'city'].map(key => (url.searchParams.get(key) || '').replace(/[\t\n]/g, ' '));
    fs.appendFileSync(subscribersFile, fields.join('\t') + '\n');
    res.end('subscribed');
  } else {
    res.writeHead(404);
    res.end('not found');
  }
});

server.listen(Number(process.env.PORT || 8087), '127.0.0.1', () => {
  console.log('listening on http://127.0.0.1:' + server.address().port);
});
